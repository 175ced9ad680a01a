using UnityEngine;
using UnityEngine.UI;

public class PulseButton : MonoBehaviour
{
	private void Update() { }

	private readonly float period;
	private float time;
	/// <summary>
	/// Public so the pulse scale can be set in the Inspector.
	/// </summary>
	public float scaleFactor;
}
