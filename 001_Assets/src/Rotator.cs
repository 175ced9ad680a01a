using UnityEngine;

/// <summary>
/// Rotates its object at a speed set through SetSpeed.
/// </summary>
public class Rotator : MonoBehaviour
{
	private float speed;
	/// <summary>
	/// Space in which the rotation is applied, local or world.
	/// </summary>
	public Space relative;
	private Transform transform;

	private void Awake()
	{
	}

	public void SetSpeed(float speed)
	{
	}

	private void Update()
	{
	}
}
