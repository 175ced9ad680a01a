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

	/// <summary>
	/// Name is not used; index 0 holds the enabled sprite and index 1 the disabled one.
	/// </summary>
	public void Setup(int floors, string name, Sprite enabled, Sprite disabled)
	{
		var span = Extensions.GetFloors(floors);
		text.text = span;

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
