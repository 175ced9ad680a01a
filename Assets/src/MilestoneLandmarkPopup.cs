/*
 * One popup with two modes. Show with a milestone fills a reward card with neighboring images, and
 * Show with a landmark places a bubble over the global progress landmark icon and shrinks that
 * icon while open. The button publishes a ButtonCompletedMessage, and the OnEnable subscription
 * passes the button's world position to clicked. A WindowClosedMessage starts Hide, which scales
 * everything down. PopupClosed then clears the callbacks, runs closed once and deactivates, and
 * the global icon grows back.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using DG.Tweening;
using TMPro;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class MilestoneLandmarkPopup : MonoBehaviour {
  [SerializeField] private Button button;
  [SerializeField] private TextMeshProUGUI coins;
  [SerializeField] private Image previous;
  [SerializeField] private Image current;
  [SerializeField] private Image next;
  [SerializeField] private TextMeshProUGUI text;
  [SerializeField] private TextMeshProUGUI reward;
  [SerializeField] private GameObject landmarkTexts;
  [SerializeField] private TextMeshProUGUI landmarkName;
  [SerializeField] private TextMeshProUGUI landmarkDescription;
  [SerializeField] private GameObject landmarkIconContainer;
  [SerializeField] private Image landmarkIcon;
  [SerializeField] private TextMeshProUGUI buttonText;
  [SerializeField] private TextMeshProUGUI higherThanText;
  private Action<Vector3> clicked;
  private Action closed;
  private RectTransform rectTransform;
  /// <summary>
  /// Holds the subscriptions made in OnEnable; clearing them on disable lets the next enable start
  /// fresh.
  /// </summary>
  private readonly CompositeDisposable subscriptions = new CompositeDisposable();

  private void Awake() {
    rectTransform = GetComponent<RectTransform>();
    // The click goes through the message broker rather than calling clicked, so Take(1) limits it
    // to one call per enable.
    button.onClick.AddListener(() => MessageBroker.Default.Publish(new ButtonCompletedMessage { Button = button.transform }));
  }

  private void Start() {
    Localize();
  }

  /// <summary>
  /// Each enable takes one matching button completion and one close message. Both end when the
  /// popup is disabled, and AddTo ties them to this object's lifetime.
  /// </summary>
  private void OnEnable() {
    subscriptions.Add(MessageBroker.Default.Receive<ButtonCompletedMessage>()
      .Where(message => message.Button == button.transform)
      .Take(1)
      .Subscribe(message => clicked?.Invoke(message.Button.position))
      .AddTo(this));
    subscriptions.Add(MessageBroker.Default.Receive<WindowClosedMessage>()
      .Take(1)
      .Subscribe(message => Hide())
      .AddTo(this));
  }

  private void OnDisable() {
    subscriptions.Clear();
  }

  public void Show(Milestones.Milestone milestone, Action<Vector3> clicked, Action closed) {
    this.clicked = clicked;
    this.closed = closed;
    // Hide leaves the scale at zero, so it is restored here.
    transform.localScale = Vector3.one;
    coins.SetText(milestone.reward.ToString());
    // The last milestone has no next one.
    if (milestone.id < GameController.Instance.milestones.Length - 1) {
      // From id 60 the next image is shown without changing its sprite or the material.
      if (milestone.id >= 60) {
        next.gameObject.SetActive(true);
      }
      else if (GameController.Instance.milestones.Length > milestone.id + 1 && !GameController.Instance.milestones[milestone.id + 1].Completed) {
        next.sprite = previous.sprite;
        next.sprite.texture.wrapMode = TextureWrapMode.Repeat;
        next.type = Image.Type.Tiled;
        current.material = Controller.resources.light;
        next.gameObject.SetActive(true);
      }
      else {
        next.gameObject.SetActive(false);
      }
    }
    else {
      next.gameObject.SetActive(false);
    }
    if (milestone.id > 0) {
      // The previous image shows only when that milestone is completed, e.g. id 5 with 4 completed
      // and 6 not shows both neighbors.
      if (GameController.Instance.milestones.Length > milestone.id - 1 && GameController.Instance.milestones[milestone.id - 1].Completed) {
        previous.sprite.texture.wrapMode = TextureWrapMode.Repeat;
        previous.type = Image.Type.Tiled;
        current.material = Controller.resources.light;
        previous.gameObject.SetActive(true);
      }
      else {
        previous.gameObject.SetActive(false);
      }
    }
    else {
      previous.gameObject.SetActive(false);
    }
    reward.SetText($"{Localization.instance.GetMilestoneName(milestone.id)}\n{Localization.instance.GetMilestoneDescription(milestone.id)}");
    // PopupClosed turns off the landmark parts, so this mode shows the OK button without them.
    button.gameObject.SetActive(true);
    higherThanText.gameObject.SetActive(false);
    gameObject.SetActive(true);
  }

  public void Show(Landmark landmark, Action<Vector3> clicked, Action closed) {
    this.clicked = clicked;
    this.closed = closed;
    landmarkTexts.SetActive(true);
    landmarkIconContainer.SetActive(true);
    button.gameObject.SetActive(false);
    landmarkName.SetText(landmark.name);
    landmarkDescription.SetText(landmark.description);
    // The icon sprite is loaded from Resources by landmark id.
    landmarkIcon.sprite = Resources.Load<Sprite>("Landmarks/" + landmark.id);
    higherThanText.gameObject.SetActive(true);
    higherThanText.SetText($"{Localization.instance.BUILT} {landmark.height} +{landmark.reward}");
    // Zero-duration scale snaps both parts to nothing so the sequence can grow them.
    landmarkIconContainer.transform.DOScale(Vector3.zero, 0.0f);
    landmarkTexts.transform.DOScale(Vector3.zero, 0.0f);
    // Running tweens on the global icon and text are killed first so an earlier grow does not
    // fight this shrink.
    DOTween.Kill(UIController.Instance.globalProgress.LandmarkIcon);
    DOTween.Kill(UIController.Instance.globalProgress.LandmarkText.transform);
    UIController.Instance.globalProgress.LandmarkIcon.DOScale(Vector3.zero, 0.5f);
    UIController.Instance.globalProgress.LandmarkText.transform.DOScale(Vector3.zero, 0.5f);
    // The popup is placed at the landmark icon's screen point. Android shifts it by -90 and +92 to sit
    // beside the icon.
    var icon = UIController.Instance.globalProgress.LandmarkIcon.position;
    if (Application.platform == RuntimePlatform.Android) {
      icon = new Vector3(icon.x - 90, icon.y + 92, icon.z);
    }
    rectTransform.position = icon;
    // Moved 116 left; the last landmark is shifted back 145, ending 29 to the right, and is
    // narrower at 236 wide.
    rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x - 116 + (landmark.id == GameController.Instance.landmarks.Length - 1 ? 145 : 0), rectTransform.anchoredPosition.y);
    rectTransform.sizeDelta = new Vector2(landmark.id == GameController.Instance.landmarks.Length - 1 ? 236 : 310, 432);
    // The popup scales to full in 0.5 s while icon and texts join 0.05 s later with an overshoot
    // ease, and all of it runs during pause.
    DOTween.Sequence()
      .Append(rectTransform.DOScale(Vector3.one, 0.5f))
      .Join(landmarkIconContainer.transform.DOScale(Vector3.one, 0.45f).SetDelay(0.05f).SetEase(Ease.OutBack))
      .Join(landmarkTexts.transform.DOScale(Vector3.one, 0.45f).SetDelay(0.05f).SetEase(Ease.OutBack))
      .SetUpdate(UpdateType.Normal, true);
    gameObject.SetActive(true);
  }

  private void PopupClosed() {
    // clicked is cleared before closed runs, and closed is cleared after, so a later close message
    // cannot call it again.
    clicked = null;
    closed?.Invoke();
    closed = null;
    gameObject.SetActive(false);
    landmarkIconContainer.SetActive(false);
    landmarkTexts.SetActive(false);
  }

  private void Hide() {
    // The children shrink alongside the popup's own 0.5 s scale-down.
    landmarkIconContainer.transform.DOScale(Vector3.zero, 0.5f);
    landmarkTexts.transform.DOScale(Vector3.zero, 0.5f);
    DOTween.Sequence()
      .Append(rectTransform.DOScale(Vector3.zero, 0.5f))
      .AppendCallback(() => {
        PopupClosed();
        DOTween.Kill(UIController.Instance.globalProgress.LandmarkIcon);
        DOTween.Kill(UIController.Instance.globalProgress.LandmarkText.transform);
        UIController.Instance.globalProgress.LandmarkIcon.DOScale(Vector3.one, 0.5f);
        UIController.Instance.globalProgress.LandmarkText.transform.DOScale(Vector3.one, 0.5f);
      })
      .SetUpdate(UpdateType.Normal, true);
  }

  public void Localize() {
    buttonText.SetText(Localization.instance.OK);
  }
}
