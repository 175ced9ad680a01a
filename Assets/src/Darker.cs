using UnityEngine;

/// <summary>
/// The dimmer behind a screen; senderId is the screen it belongs to.
/// </summary>
public class Darker : MonoBehaviour
{
	public UIController.UIStates senderId;

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
