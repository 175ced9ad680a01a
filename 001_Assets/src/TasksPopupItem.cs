using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TasksPopupItem : MonoBehaviour
{
	[SerializeField]
	private Image circleIcon;

	[SerializeField]
	private TextMeshProUGUI title;

	[SerializeField]
	private Button button;

	/// <summary>
	/// The colour and sprite state arrays are filled in the Inspector. An empty array has no valid
	/// index.
	/// </summary>
	[SerializeField]
	private Color[] buttonStates;

	[SerializeField]
	private Color[] backgroundStates;

	[SerializeField]
	private Sprite[] circleIconStates;

	[SerializeField]
	private CanvasGroup canvasGroup;

	[SerializeField]
	private Image progressFill;

	[SerializeField]
	private TextMeshProUGUI progressText;

	[SerializeField]
	private Image background;

	[SerializeField]
	private TextMeshProUGUI buttonText;

	[SerializeField]
	private TextMeshProUGUI rewardText;

	private TaskInfo task;

	/// <summary>
	/// Public field that outside code may overwrite or leave null.
	/// </summary>
	public Action onClick;

	private bool isInit;

	private void Awake()
	{
	}

	private void Start()
	{
	}

	public void Localize(string claim, string reward)
	{
	}

	public void SetTask(TaskInfo info)
	{
	}

	/// <summary>
	/// When unset, a Vector2 defaults to (0, 0).
	/// </summary>
	public Vector2 GetButtonPosition()
	{
		return default(Vector2);
	}

	private void UpdateType()
	{
	}

	private void UpdateCompleted()
	{
	}

	private void UpdateFill()
	{
	}

	private void UpdateFillInt()
	{
	}

	private void UpdateFillInt01()
	{
	}

	private void UpdateFillDouble()
	{
	}

	private void ChangeFill(float progress)
	{
	}

	private void ChangeFillToZero()
	{
	}
}
