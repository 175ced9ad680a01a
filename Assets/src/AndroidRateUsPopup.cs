/*
 * Runs a one-to-five star rating popup. Show stores a close callback and activates the object, and
 * OnEnable locks the send button until a star is picked. Each star reports its 1-based number to
 * ClickStar, which recolors stars, unlocks the send button and, at three or more, opens the store
 * review page and schedules one automatic Hide. Hide reports lastNumber to Analytics and then runs
 * the callback. lastNumber is kept across showings.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AndroidRateUsPopup : MonoBehaviour {
  [SerializeField] private Sprite rateUsSprite;
  [SerializeField] private Sprite rateUsBlackSprite;
  [SerializeField] private Button[] buttons;
  [SerializeField] private Button button;
  [SerializeField] private TextMeshProUGUI buttonText;
  [SerializeField] private TextMeshProUGUI rateUsTitle;
  [SerializeField] private TextMeshProUGUI rateUsDescription;
  private Action closed;

  private int lastNumber = 0;
  private Tween hiding;

  private void Start() {
    for (int i = 0; i < buttons.Length; i++) {
      // Copies i so each listener captures its own number; capturing i itself would hand every
      // listener the final loop value.
      int number = i + 1;
      buttons[i].onClick.AddListener(() => ClickStar(number));
    }
    button.onClick.AddListener(Hide);
    Localize();
  }

  public void Show(Action closed) {
    this.closed = closed;
    gameObject.SetActive(true);
  }

  private void OnEnable() {
    button.interactable = false;
  }

  private void ClickStar(int number) {
    // Raising the rating darkens star indexes lastNumber to number-1 after 0.1 s, e.g. 2 to 4
    // darkens indexes 2 and 3.
    if (lastNumber < number) {
      for (int i = lastNumber; i < number; i++) {
        int star = i;
        // Independent update lets the delay run while Time.timeScale is zero.
        DOVirtual.DelayedCall(0.1f, () => {
          buttons[star].gameObject.GetComponent<Image>().sprite = rateUsBlackSprite;
          Controller.sound.Play("click");
        }).SetUpdate(UpdateType.Normal, true);
      }
    }
    else if (lastNumber == number) {
      // Repeating the same star darkens indexes from number up to min(number+2, 5)-1, e.g. 3 again
      // gives indexes 3 and 4, and 5 again gives none.
      for (int i = number; i < Math.Min(lastNumber + 2, 5); i++) {
        int star = i;
        DOVirtual.DelayedCall(0.1f, () => {
          buttons[star].gameObject.GetComponent<Image>().sprite = rateUsBlackSprite;
          Controller.sound.Play("click");
        }).SetUpdate(UpdateType.Normal, true);
      }
    }
    else {
      // Lowering the rating restores every star from index number onward at once, e.g. 4 to 2
      // resets indexes 2 and up.
      for (int i = number; i < buttons.Length; i++) {
        buttons[i].gameObject.GetComponent<Image>().sprite = rateUsSprite;
      }
    }

    Controller.sound.Play("click");

    lastNumber = number;
    button.interactable = true;

    // Three stars or more sends the player to the store review once, then closes after half a second.
    if (number >= 3 && hiding == null) {
      if (Application.platform != RuntimePlatform.IPhonePlayer) {
        Application.OpenURL("market://details?id=" + Application.identifier);
      }
      else {
        Application.OpenURL($"https://itunes.apple.com/app/apple-store/id{Settings.AppleID}?action=write-review");
      }
      Controller.sound.PlayBigUnlock();
      // hiding stays set after it fires, so later clicks in the same showing skip the store
      // redirect.
      hiding = DOVirtual.DelayedCall(0.5f, () => Hide()).SetUpdate(UpdateType.Normal, true);
    }
  }

  public void Hide() {
    hiding.Kill();
    gameObject.SetActive(false);
    Analytics.SendRateApp(lastNumber);
    // An exception from the callback is logged rather than thrown, so the popup still ends up
    // closed and reported.
    try {
      closed();
    }
    catch (Exception error) {
      Debug.Log($"AndroidRateUs error - {error.ToString()}");
    }
  }

  public void Localize() {
    rateUsTitle?.SetText(Localization.instance["post_title"]);
    buttonText.SetText(Localization.instance["send"]);
    // Each '|' in the localized text becomes a line break.
    rateUsDescription.SetText($"{Localization.instance["favorite"].Replace('|', '\n')}");
  }
}
