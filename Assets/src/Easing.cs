using UnityEngine;

/// <summary>
/// A value eased from From to To over Duration, read at the time T.
/// </summary>
public static class Easing
{
	public enum Math
	{
		Linear
	}

	public class Params
	{
		public float From;
		public float To;
		public float T;
		public float Duration;
		public Math Math;

		public void Init()
		{
			T = Mathf.Clamp(T, 0, Duration);
		}
	}

	public static float Update(Params p)
	{
		return Mathf.Lerp(p.From, p.To, p.Duration > 0 ? p.T / p.Duration : 1);
	}
}
