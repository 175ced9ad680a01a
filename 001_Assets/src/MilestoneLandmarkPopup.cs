using System;
using DG.Tweening;
using TMPro;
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

  private void Awake() {
    rectTransform = GetComponent<RectTransform>();
  }

  private void Start() {
    Localize();
  }

  /// <summary>
  /// Each enable takes one matching button completion and one close message. AddTo ties both to
  /// this object's lifetime.
  /// </summary>
  private void OnEnable() {
    MessageBroker.Default.Receive<ButtonCompletedMessage>()
      .Where(message => message.Button == button.transform)
      .Take(1)
      .Subscribe(message => clicked?.Invoke(message.Button.position))
      .AddTo(this);
    MessageBroker.Default.Receive<WindowClosedMessage>()
      .Take(1)
      .Subscribe(message => PopupClosed())
      .AddTo(this);
  }

  public void Show(Milestones.Milestone milestone, Action<Vector3> clicked, Action closed) {
    this.clicked = clicked;
    this.closed = closed;
    coins.SetText(milestone.Stack.ToString());
    // 39 is the last location, which has no next milestone.
    if (milestone.Location < 39) {
      // From id 60 on, the next image is shown with whatever sprite it already has.
      if (milestone.Id >= 60) {
        next.gameObject.SetActive(true);
      }
      else if (Settings.Instance.Milestones.items.Count > milestone.Location + 1 && !Settings.Instance.Milestones.items[milestone.Location + 1].Completed) {
        // The not-yet-completed next milestone reuses the previous sprite, tiled. Setting wrapMode
        // changes the shared texture, not just this image.
        next.sprite = previous.sprite;
        next.sprite.texture.wrapMode = TextureWrapMode.Repeat;
        next.type = Image.Type.Tiled;
        current.material = SystemMaterials.Instance.light;
        next.gameObject.SetActive(true);
      }
      else {
        next.gameObject.SetActive(false);
      }
    }
    else {
      next.gameObject.SetActive(false);
    }
    if (milestone.Location > 0) {
      // A completed previous milestone is drawn as a tiled connector.
      if (Settings.Instance.Milestones.items.Count > milestone.Location - 1 && Settings.Instance.Milestones.items[milestone.Location - 1].Completed) {
        previous.sprite.texture.wrapMode = TextureWrapMode.Repeat;
        previous.type = Image.Type.Tiled;
        current.material = SystemMaterials.Instance.light;
        previous.gameObject.SetActive(true);
      }
      else {
        previous.gameObject.SetActive(false);
      }
    }
    else {
      previous.gameObject.SetActive(false);
    }
    reward.SetText($"{TheModel.Instance.Priorities.GetTierValue(Resource.Index.Seeding)} {Resource.Seeding.Icon.Sprite}\n{TheModel.Instance.Priorities.GetTierValue(Resource.Index.Spare)} {Resource.Spare.Icon.Sprite}\n{TheModel.Instance.Priorities.GetTierValue(Resource.Index.Extraction)} {Resource.Extraction.Icon.Sprite}");
    button.gameObject.SetActive(true);
    higherThanText.gameObject.SetActive(false);
    gameObject.SetActive(true);
  }

  public void Show(Landmark landmark, Action<Vector3> clicked, Action closed) {
    this.clicked = clicked;
    this.closed = closed;
    landmarkTexts.SetActive(true);
    button.gameObject.SetActive(false);
    landmarkName.SetText(L.GetLandmarkName(landmark.Location));
    landmarkDescription.SetText(L.GetLandmarkDescription(landmark.Location));
    landmarkIcon.sprite = landmark.Icon.Sprite;
    higherThanText.gameObject.SetActive(true);
    higherThanText.SetText(L.Keys(L.Completed));
    // A zero-length DOScale snaps the parts to zero so they can grow back in the sequence below.
    landmarkIconContainer.transform.DOScale(Vector3.zero, 0.0f);
    landmarkTexts.transform.DOScale(Vector3.zero, 0.0f);
    // Earlier scale tweens on the map icon are killed so they cannot fight the shrink.
    DOTween.Kill(Locations.Instance.Map.icon);
    DOTween.Kill(Locations.Instance.Map.verticalText.transform);
    Locations.Instance.Map.icon.DOScale(Vector3.zero, 0.5f);
    Locations.Instance.Map.verticalText.transform.DOScale(Vector3.zero, 0.5f);
    // The popup is placed at the map icon's screen point. Android shifts it by -90 and +92 to sit
    // beside the icon.
    var icon = Camera.main.WorldToScreenPoint(Locations.Instance.Map.icon.position);
    if (Settings.Instance.AndroidVersion) {
      icon = new Vector3(icon.x - 90, icon.y + 92, icon.z);
    }
    rectTransform.position = icon;
    // Moved 116 left; the last location (39) is shifted back 145, ending 29 to the right, and is
    // narrower at 236 wide.
    rectTransform.anchoredPosition = rectTransform.anchoredPosition.WithX(rectTransform.anchoredPosition.x - 116 + (landmark.Location == 39 ? 145 : 0));
    rectTransform.sizeDelta = new Vector2(landmark.Location == 39 ? 236 : 310, 432);
    DOTween.Sequence()
      .Append(rectTransform.DOScale(Vector3.one, 0.5f))
      .Join(landmarkIconContainer.transform.DOScale(Vector3.one, 0.45f).SetDelay(0.05f).SetEase(Ease.OutBack))
      .Join(landmarkTexts.transform.DOScale(Vector3.one, 0.45f).SetDelay(0.05f).SetEase(Ease.OutBack))
      .SetUpdate(UpdateType.Normal, true);
    gameObject.SetActive(true);
  }

  /// <summary>
  /// clicked and closed are nulled so each Show's callbacks fire at most once.
  /// </summary>
  private void PopupClosed() {
    clicked = null;
    closed?.Invoke();
    closed = null;
    gameObject.SetActive(false);
    landmarkIconContainer.SetActive(false);
    landmarkTexts.SetActive(false);
  }

  private void Hide() {
    landmarkIconContainer.transform.DOScale(Vector3.zero, 0.5f);
    landmarkTexts.transform.DOScale(Vector3.zero, 0.5f);
    DOTween.Sequence()
      .Append(rectTransform.DOScale(Vector3.zero, 0.5f))
      .AppendCallback(() => {
        PopupClosed();
        DOTween.Kill(Locations.Instance.Map.icon);
        DOTween.Kill(Locations.Instance.Map.verticalText.transform);
        Locations.Instance.Map.icon.DOScale(Vector3.one, 0.5f);
        Locations.Instance.Map.verticalText.transform.DOScale(Vector3.one, 0.5f);
      })
      .SetUpdate(UpdateType.Normal, true);
  }

  public void Localize() {
    buttonText.SetText(L.Keys(L.Update));
  }
}
