/*
 * Shows a short shortage or notice message: each Show method sets the localized text and plays
 * forward one tween with the id "notenough", looked up on first use and then cached.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class NotEnoughPopup : MonoBehaviour {
  [SerializeField] private TextMeshProUGUI text;
  private Tween _tween;

  private Tween tween {
    get {
      if (_tween == null) {
        // Takes the first tween with that id, which must exist when the first message appears.
        _tween = DOTween.TweensById("notenough")[0];
      }
      return _tween;
    }
  }

  public void ShowResources(int index, double count, double need) {
    // An infinite need shows only the message; otherwise the shortfall is shown, e.g. count 30 and
    // need 100 pass 70 to ToPrice, followed by sprite index.
    text.SetText($"{Localization.instance["not_enough_" + index]}{(double.IsPositiveInfinity(need) ? "" : $": {(need - count).ToPrice()} <sprite={index}>")}");
    StartAnimationAndSound();
  }

  public void ShowCoins() {
    text.SetText($"{Localization.instance["not_enough_coins"]}");
    StartAnimationAndSound();
  }

  public void ShowQueue() {
    text.SetText($"{Localization.instance["not_enough_space"]}");
    StartAnimationAndSound();
  }

  public void ShowBoostActivated() {
    text.SetText($"{Localization.instance["boost_activated"]}");
    StartAnimationAndSound();
  }

  private void StartAnimationAndSound() {
    tween.PlayForward();
  }
}
