using UnityEngine;

/// <summary>
/// The map's colours for what is reached and what is not.
/// </summary>
public static class Complement
{
	public static readonly Color SkyBlue = new Color(0.53f, 0.81f, 0.98f, 1f);
	public static readonly Color Gray = new Color(0.5f, 0.5f, 0.5f, 1f);
}
