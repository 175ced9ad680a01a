/*
 * Shows a consent screen whose only answer is accept. Show stores a callback and activates the
 * object. Accept and link listeners are added in OnEnable and removed in OnDisable, so each
 * showing has one of each. Accepting deactivates the popup and passes true to the callback once.
 */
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
  /// Listeners are added on every enable and cleared on disable.
  /// </summary>
  private void OnEnable() {
    acceptButton.onClick.AddListener(AcceptClicked);
    linkText.GetComponent<ClickableLink>().OnClick.AddListener(LinkClicked);
  }

  private void OnDisable() {
    acceptButton.onClick.RemoveAllListeners();
    linkText.GetComponent<ClickableLink>().OnClick.RemoveAllListeners();
  }

  private void Hide() {
    // Hides only the background for 2.2 seconds; the popup itself stays active.
    background.gameObject.SetActive(false);
    // The id lets this delayed restore be killed by id before it fires.
    DOVirtual.DelayedCall(2.2f, () => background.gameObject.SetActive(true)).SetId("background");
  }

  private void AcceptClicked() {
    // Deactivating first runs OnDisable, removing the listeners before the callback runs.
    gameObject.SetActive(false);
    accepted?.Invoke(true);
    // Clearing the callback makes a second accept call do nothing until Show is called again.
    accepted = null;
  }

  private void LinkClicked() {
    // Opens the privacy page outside the app.
    Application.OpenURL("https://studio.example/privacy.html");
  }

  private void Localize() {
    acceptText.SetText(Localization.instance["accept"]);
    updatedText.SetText(Localization.instance["updated"]);
    continueText.SetText(Localization.instance["continue_flying"]);
    linkText.SetText(Localization.instance["show_privacy"]);
  }
}
