/*
 * Shows a loading panel whose text cycles through localized tips while a block pulses in scale. On
 * enable, OnEnable picks a tip and starts the pulse coroutine. Each frame, Update counts up time
 * and counts down timeToNextBlock. Update swaps the tip when the countdown drops below zero and
 * hides the panel once time passes maxTime.
 */
using System;
using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;

public class Loading : MonoBehaviour
{
	[SerializeField]
	private GameObject loading;

	[SerializeField]
	private TextMeshProUGUI text;

	[SerializeField]
	private CubeMesh block;

	private readonly float maxTime = 10f;

	private float time;

	private float timeToNextBlock;

	private float maxTimeToNextBlock = 10f;

	private Coroutine textCoroutine;

	private string[] blocks;

	private int lastBlockIndex = -1;

	private void Start()
	{
		this.blocks = new string[]
		{
			Localization.instance["loading"],
			Localization.instance["skipping"],
			Localization.instance["not_evolving"],
			Localization.instance["not_just_baby"],
			Localization.instance["blocks"],
			Localization.instance["dont_skip"],
			Localization.instance["strategy"]
		};
		this.block.gameObject.SetActive(false);
	}

	private void Update()
	{
		if (!base.isActiveAndEnabled)
		{
			this.text.text = "-";
			this.block.gameObject.SetActive(false);
			return;
		}
		// Because SwapBlock sets time to 8, the panel closes about 2 s after the last swap once
		// time passes 10.
		if (this.time > this.maxTime)
		{
			this.Hide();
			return;
		}
		if (this.timeToNextBlock < 0f)
		{
			this.SwapBlock();
			return;
		}
		this.time += Time.deltaTime;
		this.timeToNextBlock -= Time.deltaTime;
	}

	private void OnEnable()
	{
		this.SwapBlock();
		base.StartCoroutine(this.ShowLoading());
	}

	private void OnDisable()
	{
		DOTween.Kill(this.block.transform, false);
		if (this.textCoroutine != null)
		{
			base.StopCoroutine(this.textCoroutine);
		}
	}

	public void Show()
	{
		base.transform.parent.gameObject.SetActive(true);
	}

	public void Hide()
	{
		// Deactivates the parent and resets both counters, so the next enable starts again from
		// zero.
		if (this.time > this.maxTime || this.text.text != "loading")
		{
			base.transform.parent.gameObject.SetActive(false);
			this.time = 0f;
			this.timeToNextBlock = 0f;
		}
	}

	private IEnumerator ShowLoading()
	{
		while (this.block.isActiveAndEnabled)
		{
			this.block.transform.localScale = new Vector3(1f, 1f);
			yield return this.block.transform.DOScale(1.2f, 0.25f).WaitForCompletion();
			this.block.transform.localScale = new Vector3(1f, 1f);
			yield return this.block.transform.DOScale(0.8f, 0.25f).WaitForCompletion();
		}
		yield break;
	}

	private void SwapBlock()
	{
		if (this.blocks == null)
		{
			return;
		}
		int index;
		// Rerolls until the index differs from the last one. On a repeat there is a one-in-two
		// chance of taking the last tip instead.
		for (;;)
		{
			index = UnityEngine.Random.Range(0, this.blocks.Length);
			if (index != this.lastBlockIndex)
			{
				break;
			}
			if (UnityEngine.Random.Range(0, 2) == 0)
			{
				index = this.blocks.Length - 1;
				break;
			}
		}
		this.lastBlockIndex = index;
		this.time = 8f;
		// Adds 10 until the value is no longer negative. For example, -0.02 becomes 9.98.
		while (this.timeToNextBlock < 0f)
		{
			this.timeToNextBlock += this.maxTimeToNextBlock;
		}
		this.text.text = this.blocks[this.lastBlockIndex];
	}
}
