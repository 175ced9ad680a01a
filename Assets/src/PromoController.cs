using UnityEngine;

/// <summary>
/// Holds the promo popup that other code fills and opens.
/// </summary>
public class PromoController : MonoBehaviour
{
    public static PromoController Instance;

    public PopupPromo popupPromo;

    private void Awake()
    {
        Instance = this;
    }
}
