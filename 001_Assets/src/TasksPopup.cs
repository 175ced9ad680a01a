using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TasksPopup : MonoBehaviour
{
	[SerializeField]
	private TasksPopupItem[] items;

	[SerializeField]
	private Button close;

	[SerializeField]
	private TextMeshProUGUI missions;

	/// <summary>
	/// Public field, so any caller can replace or clear it. Invoke it with a null check.
	/// </summary>
	public Action<int, Vector2> onClick;

	private Action closed;

	private RectTransform rectTransform;

	private void Awake()
	{
	}

	private void Start()
	{
	}

	private void OnEnable()
	{
	}

	public void Show(Action closed)
	{
	}

	public void Hide()
	{
	}

	/// <summary>
	/// Internal, so it can be called only from inside the same assembly.
	/// </summary>
	internal void UpdateTasks(TaskInfo[] tasks)
	{
	}

	private void Localize()
	{
	}
}
