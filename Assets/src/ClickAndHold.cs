/*
 * Turns a held UI button press into a repeating onHold event. Pointer down resets the timer and
 * starts the hold, and pointer up ends it. Update fires the event on a fixed interval, and cancels
 * the hold when a caller sets shouldStop while the button is interactable.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ClickAndHold : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    
    private float time = 0f;
    private bool isHold;
    private Button button;
    public bool interactable
    {
        get => button.interactable;
        set => button.interactable = value;
    }
    
    /// <summary>
    /// A separate event from the Button's own onClick.
    /// </summary>
    public Button.ButtonClickedEvent onHold { get; set; } = new Button.ButtonClickedEvent();
    private Tweener tween;
    public bool shouldStop;

    public void OnPointerDown(PointerEventData eventData)
    {
        time = 0;
        isHold = true;
        shouldStop = false;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        isHold = false;
    }
    void Awake()
    {
        button = GetComponent<Button>();
    }

    /// <summary>
    /// While held, onHold fires once every 0.33 seconds, starting after the
    /// first interval, not on the press.
    /// </summary>
    void Update()
    {
        if (isHold)
        {
            time += Time.deltaTime;
            if (time > 0.33f)
            {
                onHold.Invoke();
                // The timer resets to zero instead of subtracting, so time past 0.33 is dropped.
                time = 0;
            }
        }
        
        // If the button is not interactable, shouldStop stays set until the next press clears it.
        if(shouldStop && interactable)
            OnClick();
    }

    void OnClick()
    {
        isHold = false;
        shouldStop = false;
    }
}
