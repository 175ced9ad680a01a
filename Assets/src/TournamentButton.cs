/*
 * Slides a button in and out along X, spins its rays forever while enabled, and shows the time
 * strings sent by a TournamentFeature's onTime event, subscribing on enable and unsubscribing on
 * disable.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TournamentButton : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI timer;
    
    [SerializeField]
    private RectTransform rays;
    
    [SerializeField]
    private Button button;

    [SerializeField]
    private RectTransform rectTransform;
    
    private float showX;
    private float hidedX;
    private Tween spinTween;
    private void Awake()
    {
        showX = rectTransform.anchoredPosition.x;
        // The hidden position is one button width further along X; for example, showX 100 and
        // width 200 give hidedX 300.
        hidedX = showX + rectTransform.rect.width;
    }

    internal void Init(UnityAction onClick)
    {
        button.onClick.AddListener(onClick);
    }

    internal void Show()
    {
        gameObject.SetActive(true);
        rectTransform.DOAnchorPosX(showX, 0.3f);
    }

    public void Hide()
    {
        // The object is deactivated only once the slide finishes, which then runs OnDisable and
        // stops the spin.
        rectTransform.DOAnchorPosX(hidedX, 0.3f).OnComplete(() => gameObject.SetActive(false));
    }

    private void OnEnable()
    {
        spinTween = rays.DOLocalRotate(new Vector3(0f, 0f, -360f), 4f, RotateMode.FastBeyond360).SetLoops(-1);
        FindObjectOfType<TournamentFeature>().onTime += OnTime;
    }

    private void OnTime(string time)
    {
        timer.text = time;
    }

    private void OnDisable()
    {
        spinTween.Kill();
        FindObjectOfType<TournamentFeature>().onTime -= OnTime;
    }
}
