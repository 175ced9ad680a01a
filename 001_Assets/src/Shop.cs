using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using UnityEngine.Purchasing;

/// <summary>
/// Store screen that sells gems, instant coins, instant floors and boosters, and opens scrolled to
/// the section chosen by the caller.
/// </summary>
public class Shop : MonoBehaviour
{
    /// <summary>
    /// Section the scroll view is positioned on when the store opens.
    /// </summary>
    public enum ScrollToPlace
    {
        GEMS, COINS, MAIN
    }

    [SerializeField] GameObject background;
    [SerializeField] Button close;
    [SerializeField] Button freeGems;
    [SerializeField] Button[] buyGemsPack;
    [SerializeField] ShopItem[] buyInstantCoins;
    [SerializeField] ShopItem[] buyInstantFloors;
    [SerializeField] ShopItem[] buyBooster;
    [SerializeField] ScrollRect scrollRect;
    [SerializeField] RectTransform content;
    [SerializeField] TextMeshProUGUI getText;
    [SerializeField] TextMeshProUGUI freeTitle;
    [SerializeField] TextMeshProUGUI gemsTitle;
    [SerializeField] TextMeshProUGUI instantCoinsTitle;
    [SerializeField] TextMeshProUGUI instantFloorsTitle;
    [SerializeField] TextMeshProUGUI boostersTitle;

    /// <summary>
    /// Public so other code can read where the last purchase was tapped.
    /// </summary>
    public Vector3 lastClickedItem;
    
    /// <summary>
    /// Kept so a moved container can be put back under its old parent at the same sibling index.
    /// </summary>
    private Transform originalTopContainerParent;
    int originalTopContainerSiblingIndex;

    
    private void Awake()
    {
    }

    private void Start()
    {
    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    /// <summary>
    /// Opens the store scrolled to the given section.
    /// </summary>
    public void Open(ScrollToPlace place)
    {
    }
    
    public void Close()
    {
    }
    
    public void UpdatePrices()
    {
    }

    public void Localize()
    {
    }

}
