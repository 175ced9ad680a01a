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
    /// While the screen is held the drag's speed is kept; on release it goes to the camera as inertia. A vertical drag moves
    /// the camera's height. The camera turns by itself while nothing holds the screen. Two fingers scale it by their spread.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            speed = Input.GetAxis("Mouse X") / Time.deltaTime;
            cameraSmooth.TurnUserInputY(Mathf.Abs(Input.GetAxis("Mouse Y")) > Mathf.Abs(Input.GetAxis("Mouse X")));
            cameraSmooth.ChangeY(-Input.GetAxis("Mouse Y"));
        }
        else if (Input.GetMouseButtonUp(0))
            cameraSmooth.TurnOffUserInputRotation(speed);
        cameraSmooth.autoRotate = !Input.GetMouseButton(0);
        if (Input.touchCount == 2)
        {
            Touch a = Input.GetTouch(0), b = Input.GetTouch(1);
            cameraSmooth.Scale(transform.localScale.x * Vector2.Distance(a.position, b.position) / Vector2.Distance(a.position - a.deltaPosition, b.position - b.deltaPosition));
        }
        else if (cameraSmooth.isUserInputScale)
            cameraSmooth.TurnOffUserInputScale();
    }
}
