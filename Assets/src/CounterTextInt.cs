/*
 * Shows a float counter, rounded, after an inline sprite and refreshed every frame. Add sets count
 * to the Easing.Update result of a linear span from count+value to count.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CounterTextInt : MonoBehaviour
{
	private TextMeshProUGUI text;

	private void Awake()
	{
		text = GetComponent<TextMeshProUGUI>();
		count = 0;
		text.text = $"<sprite=97>0";
	}

	/// <summary>
	/// Stays a float so eased values keep their fractions; only the displayed text is rounded.
	/// </summary>
	private float count;

	void Update()
	{
		text.text = $"<sprite=97>{Mathf.RoundToInt(count)}";
	}

	public void Add(int value)
	{
		Easing.Params p = new Easing.Params();
		// Linear easing from count+value towards count.
		p.From = count + value;
		p.To = count;
		p.Duration = 0.5f;
		p.Math = Easing.Math.Linear;
		p.Init();

		count = Easing.Update(p);
	}
}
