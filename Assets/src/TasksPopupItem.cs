/*
 * Displays one task row: SetTask stores a TaskInfo, then refreshes the title and reward text, the
 * state colours and sprite, and the progress bar in that order. MONEY tasks read the double
 * fields, other types the int fields, and progress is always measured from the start value rather
 * than from zero. Clicks go out through onClick.
 */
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
		// The lambda reads onClick at click time, so replacing the field later needs no new
		// listener.
		button.onClick.AddListener(() => onClick?.Invoke());
	}

	private void Start()
	{
	}

	public void Localize(string claim, string reward)
	{
		buttonText.text = claim;
	}

	public void SetTask(TaskInfo info)
	{
		task = info;
		UpdateType();
		UpdateCompleted();
		UpdateFill();
	}

	/// <summary>
	/// When unset, a Vector2 defaults to (0, 0).
	/// </summary>
	public Vector2 GetButtonPosition()
	{
		return button.transform.position;
	}

	private void UpdateType()
	{
		// The key comes from the lower-cased type name, and the placeholder gets goal minus start,
		// the amount still to gain from where the task began.
		title.text = string.Format(Localization.instance["task_" + task.type.ToString().ToLower()], (task.doubleGoal - task.doubleStart).ToKMB());
		rewardText.text = "+" + task.extra + " <sprite=32>";
	}

	/// <summary>
	/// States: 0 in progress, 1 ready to claim, 2 claimed.
	/// </summary>
	private void UpdateCompleted()
	{
		// Claimed wins over completed; each state array needs at least three entries.
		int state = task.isClaimed ? 2 : task.isCompleted ? 1 : 0;
		button.interactable = state == 1;
		button.image.color = buttonStates[state];
		background.color = backgroundStates[state];
		circleIcon.sprite = circleIconStates[state];
	}

	private void UpdateFill()
	{
		if (task.type == TaskType.MONEY)
			UpdateFillDouble();
		else
			UpdateFillInt();
	}

	private void UpdateFillInt()
	{
		progressText.text = $"{task.intCurrent - task.intStart}/{task.intGoal - task.intStart}";
		// Casting before dividing avoids integer division: start 10, current 15, goal 20 shows
		// "5/10" and fill 0.5.
		ChangeFill((float)(task.intCurrent - task.intStart) / (task.intGoal - task.intStart));
	}

	private void UpdateFillInt01()
	{
	}

	private void UpdateFillDouble()
	{
		progressText.text = $"{(task.doubleCurrent - task.doubleStart).ToKMB()}/{(task.doubleGoal - task.doubleStart).ToKMB()}";
		ChangeFill((float)((task.doubleCurrent - task.doubleStart) / (task.doubleGoal - task.doubleStart)));
	}

	private void ChangeFill(float progress)
	{
		// Clamping keeps the fill in 0 to 1 when current passes the goal or sits below the start.
		progressFill.fillAmount = Mathf.Clamp01(progress);
	}

	private void ChangeFillToZero()
	{
	}
}
