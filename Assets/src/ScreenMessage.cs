/// <summary>
/// Told when a screen opens or closes.
/// </summary>
public class ScreenMessage
{
	public UIController.UIStates Screen;
	public MessageType Type;

	public enum MessageType
	{
		screenOpened,
		screenClosed
	}
}
