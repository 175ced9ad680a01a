/*
 * Runs the offline-earnings popup. Show activates the object, which slides the panel in, then
 * fills the earned-money labels and re-enables the buttons. Each button sends the chosen
 * ClickAction and the pointer position to the confirmed callback, disables all three buttons and
 * calls Hide. Hide slides the panel back up and invokes the closed callback once that tween
 * completes. Show replaces both stored callbacks each time it is called.
 */
using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
using System;

public class OfflineProgress : MonoBehaviour
{
    public enum ClickAction
    {
        AD,
        GEMS,
        NOTHING
    }

    [SerializeField] TextMeshProUGUI earned;

    [SerializeField] TextMeshProUGUI earnedMult;
    [SerializeField] Button collectMult;
    [SerializeField] Button collect;
    [SerializeField] TextMeshProUGUI collectMultText;
    [SerializeField] Button collectGems;
    [SerializeField] TextMeshProUGUI collectGemsText;
    [SerializeField] TextMeshProUGUI ribbonText;

    [SerializeField] TextMeshProUGUI collectText;

    private System.Action<ClickAction, Vector2> confirmed;

    private RectTransform rectTransform;

    private System.Action closed;

    private Coroutine ad;

    void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    /// <summary>
    /// Start runs once per object, so the listeners are not stacked by repeated Show calls, and the
    /// Opened event is sent once per object rather than once per Show.
    /// </summary>
    void Start()
    {
        collect.onClick.AddListener(CollectClicked);
        collectMult.onClick.AddListener(CollectMultClicked);
        collectGems.onClick.AddListener(CollectGemsClicked);
        Localize();

        Analytics.SendEvent("OfflineProfit:Opened");
    }

    void OnEnable()
    {
        // Sets y to the panel's own rect height, for example 1920 for a 1920-high rect, then
        // tweens y to 0 over 0.3 seconds, so every activation replays the slide-in.
        transform.position = new Vector2(transform.position.x, rectTransform.rect.height);
        transform.DOMoveY(0, 0.3f);
    }

    public void Show(double money, double[] resources, double multiplier, System.Action<ClickAction, Vector2> confirmed, System.Action closed)
    {
        // Activation comes first so that Awake and OnEnable have run, and rectTransform is set,
        // before the tween starts and the texts are filled.
        gameObject.SetActive(true);
        SetMoneyAndResources(money, resources, multiplier, confirmed);
        // The previous click left the buttons disabled, so they are re-enabled on every Show.
        SetButtonsEnabled(true);
        this.closed = closed;
    }

    public void Hide()
    {
        Analytics.SendEvent("OfflineProfit:Closed");
        transform.DOMoveY(rectTransform.rect.height, 0.3f).onComplete += () =>
        {
            closed?.Invoke();
        };
    }

    /// <summary>
    /// Resources are added to the location's save here, when the popup is shown, whichever button is
    /// pressed later. The array index is the resource's index. Entries at zero or below are skipped, and
    /// a null array adds nothing.
    /// </summary>
    void SetMoneyAndResources(double money, double[] resources, double multiplier, System.Action<ClickAction, Vector2> confirmed)
    {
        this.confirmed = confirmed;

        earned.text = money.ToKMB();
        // With a multiplier of 2, this label reads as the formatted money followed by " X 2"; the
        // multiplied total is not computed here.
        earnedMult.text = money.ToKMB() + " X " + multiplier;

        if (resources != null)
        {
            for (int i = 0; i < resources.Length; i++)
            {
                if (resources[i] > 0)
                {
                    // Uses the same index in the location's resources array, so the incoming array
                    // must be no longer than that one.
                    GameController.Instance.Location.resources[i] += resources[i];
                }
            }      
        }
    }

    /// <summary>
    /// The caller receives the choice while the popup is still on screen, and disabling the buttons
    /// right after blocks further taps during the 0.3-second slide-out.
    /// </summary>
    void CollectMultClicked()
    {
        StopCoroutine();
        Analytics.SendEvent("OfflineProfit:AD");
        confirmed?.Invoke(ClickAction.AD, Input.mousePosition);
        SetButtonsEnabled(false);
        Hide();
    }

    void CollectGemsClicked()
    {
        StopCoroutine();
        Analytics.SendEvent("OfflineProfit:Gems");
        confirmed?.Invoke(ClickAction.GEMS, Input.mousePosition);
        SetButtonsEnabled(false);
        Hide();
    }

    void StopCoroutine()
    {
        if(ad != null)
        {
            StopCoroutine(ad);
            ad = null;
        }
    }

    void CollectClicked()
    {
        // The claim runs on a frame after the click, and Hide on a frame after that.
        this.Run(() =>
        {
            Analytics.SendEvent("OfflineProfit:Claimed");
            confirmed?.Invoke(ClickAction.NOTHING, Input.mousePosition);
            this.Run(() => Hide(), 0f);
            SetButtonsEnabled(false);
        }, 0f);
    }

    void SetButtonsEnabled(bool enabled)
    {
        collectMult.interactable = enabled;
        collectGems.interactable = enabled;
        collect.interactable = enabled;
    }

    /// <summary>
    /// Cycles the label through zero to three dots at 0.5 seconds each, so one pass takes 2
    /// seconds. The timer then reaches 2, which is not below the duration of 2, so the inner loop
    /// runs once. It then reports a failed ad, restores the label and re-enables the buttons, and
    /// yield break ends the outer loop on its first pass.
    /// </summary>
    IEnumerator ShowLoading()
    {
        float duration = 2f;
        string loadingStr = Localization.instance["Loading"];
        while (true)
        {
            float timer = 0.0f;
            while (timer < duration)
            {
                collectMultText.text = loadingStr;
                yield return new WaitForSeconds(0.5f);
                collectMultText.text = loadingStr + ".";
                yield return new WaitForSeconds(0.5f);
                collectMultText.text = loadingStr + "..";
                yield return new WaitForSeconds(0.5f);
                collectMultText.text = loadingStr + "...";
                yield return new WaitForSeconds(0.5f);

                timer += 2f;
            }

            Analytics.SendEvent("OfflineProfit:AD:Failed");

            collectMultText.text = Localization.instance["CollectMult"];
            SetButtonsEnabled(true);
            yield break;
        }
    }

    public void Localize()
    {
        ribbonText.text = Localization.instance["New"];
        collectGemsText.text = Localization.instance["HalfMoney"];
        collectMultText.text = Localization.instance["CollectMult"];
        collectText.text = Localization.instance["Collect"];
    }
}
