using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ConsentPopup : MonoBehaviour {
  [SerializeField] private Button acceptButton;
  [SerializeField] private TextMeshProUGUI acceptText;
  [SerializeField] private TextMeshProUGUI updatedText;
  [SerializeField] private TextMeshProUGUI continueText;
  [SerializeField] private TextMeshProUGUI linkText;
  [SerializeField] private Image background;
  private Action<bool> accepted;

  private void Start() {
    Localize();
  }

  public void Show(Action<bool> accepted) {
    this.accepted = accepted;
    gameObject.SetActive(true);
  }

  /// <summary>
  /// Listeners are added on every enable; accept listeners are cleared on disable, but the link
  /// listener is not removed.
  /// </summary>
  private void OnEnable() {
    acceptButton.onClick.AddListener(AcceptClicked);
    linkText.GetComponent<ClickableLink>().OnClick.AddListener(LinkClicked);
  }

  private void OnDisable() {
    acceptButton.onClick.RemoveAllListeners();
  }

  private void Hide() {
    GameManager.Instance.chooseTutorial.gameObject.SetActive(false);
    background.gameObject.SetActive(false);
    // The ids let these delayed restores be killed by id before they fire.
    DOVirtual.DelayedCall(2.0f, () => GameManager.Instance.chooseTutorial.gameObject.SetActive(true)).SetId("chooseTutorial");
    DOVirtual.DelayedCall(2.2f, () => background.gameObject.SetActive(true)).SetId("background");
  }

  /// <summary>
  /// The callback is cleared after one call, so a second click cannot report acceptance twice.
  /// </summary>
  private void AcceptClicked() {
    gameObject.SetActive(false);
    accepted?.Invoke(true);
    accepted = null;
  }

  private void LinkClicked() {
    TheModel.Instance.PrivacyPopup.SetActive(true);
  }

  private void Localize() {
    acceptText.SetText(L.Keys(L.Accept));
    updatedText.SetText(L.Keys(L.Updated));
    continueText.SetText(L.Keys(L.ContinueFlying));
    linkText.SetText(L.Keys(L.ShowPrivacy));
  }
}
