using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Receives pointer down events but takes no action on them.
/// </summary>
public class ClickDetector : MonoBehaviour, IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
    }

    private CameraForwardSmooth cameraSmooth;
    private float speed;

    void Start()
    {
        // The result is discarded.
        GetComponent<UnityEngine.EventSystems.EventTrigger>();
        cameraSmooth = GetComponent<CameraForwardSmooth>();
    }

    /// <summary>
    /// While the screen is held the drag's speed is kept; on release it goes to the camera as inertia.
    /// The camera turns by itself while nothing holds the screen.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButton(0))
            speed = Input.GetAxis("Mouse X") / Time.deltaTime;
        else if (Input.GetMouseButtonUp(0))
            cameraSmooth.TurnOffUserInputRotation(speed);
        cameraSmooth.autoRotate = !Input.GetMouseButton(0);
    }
}
