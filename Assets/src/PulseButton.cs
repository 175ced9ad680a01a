using UnityEngine;
using UnityEngine.UI;

public class PulseButton : MonoBehaviour
{
	/// <summary>
	/// The scale swells by scaleFactor and back once a period (a second while none is set).
	/// </summary>
	private void Update()
	{
		time += Time.deltaTime;
		transform.localScale = Vector3.one * (1f + scaleFactor * Mathf.Abs(Mathf.Sin(time * Mathf.PI / (period > 0f ? period : 1f))));
	}

	private readonly float period;
	private float time;
	/// <summary>
	/// Public so the pulse scale can be set in the Inspector.
	/// </summary>
	public float scaleFactor;
}
