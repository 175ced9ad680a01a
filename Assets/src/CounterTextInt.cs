using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counter shown after sprite 97; Update writes the rounded value every frame.
/// </summary>
public class CounterTextInt : MonoBehaviour
{
	private TextMeshProUGUI text;

	private void Awake()
	{
		text = GetComponent<TextMeshProUGUI>();
		scale = 0;
		text.text = $"<sprite=97>0";
	}

	private float scale;

	void Update()
	{
		text.text = $"<sprite=97>{Mathf.RoundToInt(scale)}";
	}

	public void Add(int value)
	{
		Easing.Params p = new Easing.Params();
		// Linear easing from scale+value towards scale.
		p.From = scale + value;
		p.To = scale;
		p.Duration = 0.5f;
		p.Math = Easing.Math.Linear;
		p.Init();

		scale = Easing.Update(p);
	}
}
