/*
 * Fills one planet entry on the map with a localized name and either a status text or an action
 * button. The Earth and Moon setters also send button clicks to the Map, while Mars gets no
 * listener.
 */
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MapPlanetItem : MonoBehaviour
{
	[SerializeField]
	private TextMeshProUGUI name;

	[SerializeField]
	private TextMeshProUGUI disabled;

	[SerializeField]
	private Button button;

	[SerializeField]
	private TextMeshProUGUI buttonText;

	[SerializeField]
	private Sprite[] buttonSprites;

	/// <summary>
	/// The entry starts in the disabled state, with the button hidden.
	/// </summary>
	public void Setup(string name, StringBuilder disabledText)
	{
		this.name.text = name;
		ShowDisabledText(disabledText);
	}

	public void AddListener(UnityAction action)
	{
		// Listeners accumulate, so calling this more than once makes a click run every added
		// action.
		button.onClick.AddListener(action);
	}

	public void ShowDisabledText(StringBuilder text)
	{
		disabled.text = text.ToString();
		button.gameObject.SetActive(false);
	}

	public void ShowDisabledText(string text)
	{
		disabled.text = text;
		button.gameObject.SetActive(false);
	}

	/// <summary>
	/// Activates only the child at the sprite's index among the first two children of the text's
	/// parent (BLUE is 0, GREEN is 1). The same index picks the button sprite, so buttonSprites
	/// needs at least two entries.
	/// </summary>
	public void ShowButton(bool enabled, string text, ButtonSprite sprite)
	{
		for (int i = 0; i < 2; i++)
		{
			bool active = i == (int)sprite;

			var child = disabled.transform.parent.GetChild(i);

			child.gameObject.SetActive(active);
		}

		button.gameObject.SetActive(true);
		// The button stays visible even when enabled is false; it only stops responding to taps.
		button.interactable = enabled;
		buttonText.text = text;
		button.image.sprite = buttonSprites[(int)sprite];
	}

	/// <summary>
	/// The planets' names; the button of Earth and of the Moon takes the player there.
	/// </summary>
	public MapPlanetItem SetEarth(Map map)
	{
		this.name.text = Localization.instance["earth"];
		gameObject.name = "Earth";
		AddListener(map.EarthButtonClicked);
		return this;
	}

	public MapPlanetItem SetMoon(Map map)
	{
		this.name.text = Localization.instance["moon"];
		gameObject.name = "Moon";
		AddListener(map.MoonButtonClicked);
		return this;
	}

	public MapPlanetItem SetMars(Map map)
	{
		this.name.text = Localization.instance["mars"];
		gameObject.name = "Mars";
		return this;
	}

	public enum ButtonSprite
	{
		BLUE,
		GREEN
	}
}
