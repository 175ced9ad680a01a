using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FastNewFloor : MonoBehaviour
{
    [SerializeField] private Button      button;
    [SerializeField] private Image       icon;

    public  RectTransform    rectTransform;
    
    public TypeFloor Type { get; private set; }

    private Tween dragTween;
    private Sprite enabledSprite, disabledSprite;

    // Start is called before the first frame update
    void Start()
    {
        // The button is wired once here, and every click is routed through Click with the Default
        // source.
        button.onClick.AddListener(OnButtonClick);
    }

    public void UpdateItem(TypeFloor type, Sprite enabled, Sprite disabled)
    {
        Type = type;
        enabledSprite = enabled;
        disabledSprite = disabled;
    }

    public void UpdateCanBuy()
    {
    }

    public void PlayDrag()
    {
        // Kills a punch that is still running so repeated drags do not stack scale offsets.
        dragTween?.Stop();
        dragTween = rectTransform.DOPunchScale(new Vector2(0.05f, 0.05f), 0.25f, 1);
    }

    public void Click(Enums.AddToQueueSource source)
    {
    }

    private void OnButtonClick()
    {
        Click(Enums.AddToQueueSource.Default);
    }
}
