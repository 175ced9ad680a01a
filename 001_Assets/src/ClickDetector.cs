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

    void Start()
    {
        // The result is discarded.
        GetComponent<UnityEngine.EventSystems.EventTrigger>();
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
