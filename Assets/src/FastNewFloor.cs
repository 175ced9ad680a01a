using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FastNewFloor : MonoBehaviour
{
    [SerializeField] private Button      button;
    [SerializeField] private Image       icon;

    public  RectTransform    rectTransform;
    
    public TypeFloor Type { get; private set; }

    public int type = -1;
    public bool fake, unlocked;
    public GameObject visibleObject;
    public Button onCompleteMainButton, requaredMainButton, requaredButton;
    [SerializeField] TMPro.TextMeshProUGUI label;

    private Tween dragTween;
    private Sprite enabledSprite, disabledSprite;

    // Start is called before the first frame update
    void Start()
    {
        // The button is wired once here, and every click is routed through Click with the FAST
        // source.
        button.onClick.AddListener(OnButtonClick);
    }

    public void UpdateItem(TypeFloor type, Sprite enabled, Sprite disabled)
    {
        Type = type;
        enabledSprite = enabled;
        disabledSprite = disabled;
    }

    /// <summary>
    /// An open type shows its build button, the next locked one its unlock button, later ones stay shut; the label names the
    /// type and its price, the icon is lit while the money covers it.
    /// </summary>
    public void UpdateCanBuy()
    {
        unlocked = type < EcoSingletone.Shop.Opened;
        onCompleteMainButton.gameObject.SetActive(unlocked);
        requaredMainButton.gameObject.SetActive(!unlocked);
        requaredMainButton.interactable = type == EcoSingletone.Shop.Opened;
        double price = EcoSingletone.Shop.FastBy((TypeFloor)type);
        label.text = Localization.instance.GetTypeName(type) + " " + price.ToKMB();
        icon.sprite = GameController.Instance.Location.points >= price ? enabledSprite : disabledSprite;
    }

    internal void UpdateItem(TypeFloor type)
    {
        if ((int)type == this.type)
            UpdateCanBuy();
    }

    internal void UpdateCanBuy(int type)
    {
        UpdateCanBuy();
    }

    public void PlayDrag()
    {
        // Kills a punch that is still running so repeated drags do not stack scale offsets.
        dragTween?.Stop();
        dragTween = rectTransform.DOPunchScale(new Vector2(0.05f, 0.05f), 0.25f, 1);
    }

    public void Click(Enums.AddToQueueSource source)
    {
        PlayDrag();
        Analytics.AddToQueue(type, source);
    }

    private void OnButtonClick()
    {
        Click(Enums.AddToQueueSource.FAST);
    }
}
