using UnityEngine;

/// <summary>
/// A popup's dialog light: on while the popup is open.
/// </summary>
public class DialogLight : MonoBehaviour
{
    private void OnEnable()
    {
        Controller.light.DialogOn();
    }

    private void OnDisable()
    {
        Controller.light.DialogOff();
    }
}
