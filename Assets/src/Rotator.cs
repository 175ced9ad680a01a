/*
 * Spins this object about the Z axis at a settable rate, in local or world space.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
	private float speed;
	public Space relative;
	private Transform transform;

	private void Awake()
	{
		transform = base.transform;
	}

	public void SetSpeed(float speed)
	{
		this.speed = speed;
	}

	private void Update()
	{
		// Speed is in degrees per second, so scaling by deltaTime keeps the spin independent of
		// frame rate.
		transform.Rotate(new Vector3(0, 0, speed * Time.deltaTime), relative);
	}
}
