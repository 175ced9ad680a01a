/*
 * Lists the current tasks in a fixed set of item slots and reports which one the player clicks.
 * Show stores the closed callback, activates the popup, fills the slots from Tasks.Get() and sends
 * an analytics event. Hide does the reverse. Activation triggers OnEnable, which localizes the
 * title and every item. Item clicks are forwarded through onClick with the slot index and the
 * button position.
 */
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

	public Action<int, Vector2> onClick;

	private Action closed;

	private RectTransform rectTransform;

	private void Awake()
	{
		rectTransform = transform as RectTransform;
		close.onClick.AddListener(Hide);
		for (int i = 0; i < items.Length; i++)
		{
			// The for variable is one shared variable, so without this copy every closure would
			// see items.Length and index past the array.
			int index = i;
			items[i].onClick = () => onClick?.Invoke(index, items[index].GetButtonPosition());
		}
	}

	private void Start()
	{
	}

	private void OnEnable()
	{
		Localize();
	}

	public void Show(Action closed)
	{
		this.closed = closed;
		gameObject.SetActive(true);
		UpdateTasks(Tasks.Get());
		Analytics.SendShowTasksPopup();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
		Analytics.SendHideTasksPopup();
		closed?.Invoke();
	}

	internal void UpdateTasks(TaskInfo[] tasks)
	{
		// Slots beyond the task count are hidden, and extra tasks are dropped. With 5 slots and 3
		// tasks, slots 0–2 are filled and 3–4 are hidden.
		for (int i = 0; i < items.Length; i++)
		{
			items[i].gameObject.SetActive(i < tasks.Length);
			if (i < tasks.Length)
				items[i].SetTask(tasks[i]);
		}
	}

	private void Localize()
	{
		missions.text = Localization.instance["missions"];
		foreach (TasksPopupItem item in items)
			item.Localize(Localization.instance["claim"], Localization.instance["reward"]);
	}
}
