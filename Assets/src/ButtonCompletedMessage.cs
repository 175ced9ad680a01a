using UnityEngine;

/// <summary>
/// Told when a button's press has played out.
/// </summary>
public class ButtonCompletedMessage
{
	public Transform Button;
}
