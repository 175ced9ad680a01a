/*
 * Drives a button that slides in and out horizontally and shows a countdown from the hold object.
 * It subscribes to the hold's Paused and Resumed events, which set the flag that freezes the
 * countdown. DisableAndSetTimer greys the button out, plays a pulse-and-shake sequence, and starts
 * the countdown coroutine. Show and Hide slide the button and play that sequence forward or
 * backward. DisableTextAnimation kills the sequence and resets the timer label.
 */
using System;
using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class HoldManagerButton : MonoBehaviour
{
	[SerializeField]
	private TextMeshProUGUI timer;

	[SerializeField]
	private Image max;

	private Button button;

	private Coroutine timerCoroutine;

	private bool isPaused;

	private DG.Tweening.Sequence tween;

	private Image image;

	private RectTransform rectTransform;

	private float showX;

	private float hidedX;

	private void Awake()
	{
		this.button = base.GetComponent<Button>();
		this.image = base.GetComponent<Image>();
		this.rectTransform = (base.transform as RectTransform);
		// The anchored x at Awake is taken as the shown position, and the hidden position is 164
		// units to its left.
		this.showX = this.rectTransform.anchoredPosition.x;
		this.hidedX = this.showX - 164f;
		GameRoot.Instance.hold.Paused += this.PauseTimer;
		GameRoot.Instance.hold.Resumed += this.ResumeTimer;
	}

	private void OnEnable()
	{
		if (this.timerCoroutine != null)
		{
			this.timerCoroutine = base.StartCoroutine(this.StartTimer(GameRoot.Instance.hold.Left));
		}
		if (this.tween != null && this.tween.IsPlaying())
		{
			this.tween.Play<DG.Tweening.Sequence>();
		}
	}

	private void OnDisable()
	{
		DOTween.Kill(this.rectTransform, false);
		this.DisableTextAnimation();
	}

	internal void Init(UnityAction onClick)
	{
		this.button.onClick.AddListener(onClick);
	}

	internal void Show()
	{
		if (!base.gameObject.activeInHierarchy)
		{
			return;
		}
		DOTween.Kill(this.rectTransform, false);
		DG.Tweening.Sequence s = DOTween.Sequence();
		s.Append(this.rectTransform.DOAnchorPosX(this.showX, 0.3f, false));
		if (this.timerCoroutine != null)
		{
			this.timerCoroutine = base.StartCoroutine(this.StartTimer(GameRoot.Instance.hold.Left));
		}
		s.AppendCallback(delegate()
		{
			if (this.isPaused || this.tween == null)
			{
				return;
			}
			this.tween.PlayForward();
		});
	}

	public void Hide()
	{
		if (!base.gameObject.activeInHierarchy)
		{
			return;
		}
		DOTween.Kill(this.rectTransform, false);
		this.DisableTextAnimation();
		DG.Tweening.Sequence s = DOTween.Sequence();
		s.Append(this.rectTransform.DOAnchorPosX(this.hidedX, 0.3f, false));
		s.AppendCallback(delegate()
		{
			if (this.tween != null)
			{
				this.tween.PlayBackwards();
			}
			base.StopCoroutine(this.timerCoroutine);
		});
	}

	internal void DisableAndSetTimer(float time)
	{
		this.button.interactable = false;
		this.image.material = Controller.resources.GetGrayScale();
		this.tween.SetUpdate(true);
		// SetUpdate(true) makes the sequence run on unscaled time. The scale pulse is 4 yoyo loops
		// of 0.2 s, and the shake is 20 yoyo loops of 0.05 s, so both last about 1 s.
		this.tween = DOTween.Sequence().SetUpdate(true).AppendCallback(delegate()
		{
			this.image.sprite = Controller.resources.GetTimerBackgroundDarkSprite();
			if (this.max != null)
			{
				this.max.sprite = Controller.resources.GetHoldTimerMaxSprite(true);
			}
		}).Append(this.image.transform.DOScale(1.15f, 0.2f).SetLoops(4, LoopType.Yoyo).SetRelative(true)).Join(this.image.rectTransform.DOAnchorPosX(2f, 0.05f, false).SetRelative(true).SetLoops(20, LoopType.Yoyo)).OnComplete(delegate()
		{
			this.image.sprite = Controller.resources.GetTimerBackgroundSprite();
			if (this.max != null)
			{
				this.max.sprite = Controller.resources.GetHoldTimerMaxSprite(false);
			}
			this.image.material = null;
			this.button.interactable = true;
		});
		this.timerCoroutine = base.StartCoroutine(this.StartTimer(time));
	}

	/// <summary>
	/// Counts down by frame time and shows the rounded-up whole seconds, so 2.3 s left shows "3".
	/// While paused, neither the time nor the label changes. Clears timerCoroutine when done.
	/// </summary>
	private IEnumerator StartTimer(float time)
	{
		while (time > 0f)
		{
			if (!this.isPaused)
			{
				time -= Time.deltaTime;
				this.timer.text = Mathf.CeilToInt(time).ToString();
			}
			yield return null;
		}
		this.timerCoroutine = null;
		yield break;
	}

	internal void PauseTimer()
	{
		this.isPaused = true;
	}

	internal void ResumeTimer()
	{
		this.isPaused = false;
	}

	/// <summary>
	/// Tween.Kill(false) does not run OnComplete, so the sprite, material and interactable state
	/// that OnComplete restores stay as they are.
	/// </summary>
	private void DisableTextAnimation()
	{
		if (this.tween != null)
		{
			this.tween.Kill(false);
			this.tween = null;
			this.timer.rectTransform.anchoredPosition = new Vector3(0f, 0f);
		}
	}
}
