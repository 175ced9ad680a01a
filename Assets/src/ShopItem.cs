/*
 * A store entry that exposes its buy button and a top label; the label takes a copy of the
 * builder's text.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ShopItem : MonoBehaviour
{
    [SerializeField] Button button;
    [SerializeField] TextMeshProUGUI topText;
    private void Start()
    {
    }

    private void Update()
    {
    }


    public void SetTopText(System.Text.StringBuilder sb)
    {
        topText.text = sb.ToString();
    }

    public Button GetButton()
    {
        return button;
    }
}
