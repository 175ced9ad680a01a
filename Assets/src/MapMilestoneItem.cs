using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MapMilestoneItem : MonoBehaviour
{
	[SerializeField]
	private TextMeshProUGUI text;

	[SerializeField]
	private Image icon;

	private Sprite[] sprites;

	[SerializeField]
	private Sprite enabledSprite;

	[SerializeField]
	private Sprite disabledSprite;

	public Button button;
	public Image selector;
	public TextMeshProUGUI header;
	public TextMeshProUGUI stack;
	public GameObject indicator;
	public Image visual;

	private State current;

	/// <summary>
	/// Done, current or still locked; the icon shows it.
	/// </summary>
	public State state
	{
		get { return current; }
		set { current = value; UpdateState(); }
	}

	public enum State
	{
		Default,
		Current,
		Completed
	}

	/// <summary>
	/// Places the item for milestone id, one item height above the one before, at x; its button shows the milestone's popup.
	/// </summary>
	public MapMilestoneItem Set(int id, int x, Map map)
	{
		Milestones.Milestone milestone = GameController.Instance.milestones[id];
		gameObject.name = "Milestone" + id;
		RectTransform rect = GetComponent<RectTransform>();
		rect.anchoredPosition = new Vector2(x, id * rect.sizeDelta.y);
		Setup(milestone.end, milestone.name, enabledSprite, disabledSprite);
		button.onClick.AddListener(() => UIController.Instance.ShowMilestone(milestone));
		return this;
	}

	public void UpdateState()
	{
		SetEnabled(current != State.Default);
	}

	/// <summary>
	/// Name is not used; index 0 holds the enabled sprite and index 1 the disabled one.
	/// </summary>
	public void Setup(int floors, string name, Sprite enabled, Sprite disabled)
	{
		text.text = floors + " " + Localization.instance.GetPlural("floor", floors);

		sprites = new Sprite[2];
		sprites[0] = enabled;
		sprites[1] = disabled;
	}

	public void SetEnabled(bool enabled)
	{
		// Throws if Setup has not been called yet.
		icon.sprite = sprites[enabled ? 0 : 1];
	}
}
