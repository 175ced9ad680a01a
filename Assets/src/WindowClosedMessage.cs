/// <summary>
/// Told when the open window is closed.
/// </summary>
public class WindowClosedMessage
{
}
