using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class NotEnoughPopup : MonoBehaviour {
  [SerializeField] private TextMeshProUGUI text;
  private Tween _tween;

  /// <summary>
  /// Looked up lazily by the id "notenough" and cached. It throws if no tween with that id exists
  /// on first use.
  /// </summary>
  private Tween tween {
    get {
      if (_tween == null) {
        _tween = DOTween.TweensById("notenough")[0];
      }
      return _tween;
    }
  }

  public void ShowResources(int index, double count, double need) {
    // A need of positive infinity shows only the resource name. Otherwise it shows the shortfall,
    // need - count; need 150 and count 100 show 50.
    text.SetText($"{Locations.Instance.Resources[index]}{(double.IsPositiveInfinity(need) ? "" : $": {(need - count).ToPrice()} {Locations.Instance.Icons[index]}")}");
    StartAnimationAndSound();
  }

  public void ShowCoins() {
    text.SetText($"{L.Keys(L.NotEnoughCoins)}");
    StartAnimationAndSound();
  }

  public void ShowQueue() {
    text.SetText($"{L.Keys(L.NotEnoughSpace)}");
    StartAnimationAndSound();
  }

  public void ShowBoostActivated() {
    text.SetText($"{L.Keys(L.BoostActivated)}");
    StartAnimationAndSound();
  }

  private void StartAnimationAndSound() {
    tween.PlayForward();
  }
}
