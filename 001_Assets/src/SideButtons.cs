using UnityEngine;

/// <summary>
/// Vertical stack of side buttons; when one hides, the buttons below move up to close the gap.
/// </summary>
public class SideButtons : MonoBehaviour
{
	private int count;
	private float[] positions;
	private SideButton[] buttons;
	private float stepY;
	private float posX;
	/// <summary>
	/// Flag set when the stack needs rebuilding; it is handled once per frame in LateUpdate.
	/// </summary>
	private bool isNeedTighten = false; // перестроить
	[SerializeField] private SpeedButton speedButton;
	[SerializeField] private GameObject permanentX2;
	[SerializeField] private HoldManagerButton holdManagerButton;

	private void Start()
	{
	}

	private void Create()
	{
	}

	private void OnVisible(SideButton button, bool visible)
	{
	}

	private void Push(SideButton button)
	{
	}

	private void Pop(SideButton button)
	{
	}

	private void LateUpdate()
	{
		// Rebuilds only when flagged, so frames with no show or hide change cost nothing.
		if (!isNeedTighten)
			return;

		Tighten();
	}

	private void Tighten()
	{
	}
}
