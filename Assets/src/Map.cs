/*
 * Builds and drives the map screen. Init creates planet and milestone items under content, fills
 * their texts and states from the saved settings, and marks path segments reached from
 * settings.Distance. It must run before Show, Unlock or Localize, which read the milestones
 * dictionary. Show slides the panel up and, once the slide ends, enables the current milestone and
 * the one before it. NextMilestoneIndex minus one is the current key. While enabled, the darker
 * overlay hides when the stats or leaderboard screen opens and returns when it closes.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using System.Reactive.Linq;
using UniRx;
using UnityEngine.UI;

public class Map : MonoBehaviour {
  [SerializeField] private Button backField;
  [SerializeField] private RectTransform content;
  [SerializeField] private GameObject mapPlanetPrefab;
  [SerializeField] private GameObject mapMilestonePrefab;
  [SerializeField] private GameObject mapMilestoneLeftPrefab;
  [SerializeField] private CurveMesh[] paths;
  [SerializeField] private Darker darker;
  [SerializeField] private CanvasRenderer close;
  private RectTransform rectTransform;

  private MapPlanetItem earth;
  private MapPlanetItem moon;
  private MapPlanetItem mars;
  /// <summary>
  /// Key 0 is the left-hand item; keys 1 up to GameController's milestone count minus one follow.
  /// </summary>
  private Dictionary<int, MapMilestoneItem> milestones = new Dictionary<int, MapMilestoneItem>();
  /// <summary>
  /// Anchored positions of every Image under content, taken at the end of item creation in Init.
  /// </summary>
  private Vector2[] positions;
  /// <summary>
  /// Y positions of the images whose object name contains "Path".
  /// </summary>
  private float[] milestonesPaths;

  private void Awake() {
    rectTransform = GetComponent<RectTransform>();
    backField.onClick.AddListener(Hide);
  }

  private void OnEnable() {
    MessageBroker.Default.Receive<ScreenMessage>()
      .Subscribe(m => {
        if ((m.Screen == UIController.UIStates.STATS || m.Screen == UIController.UIStates.LEADERBOARD) && m.Type == ScreenMessage.MessageType.screenOpened) {
          darker.Hide();
        }
        else if ((m.Screen == UIController.UIStates.STATS || m.Screen == UIController.UIStates.LEADERBOARD) && m.Type == ScreenMessage.MessageType.screenClosed) {
          darker.Show();
        }
      })
      .AddTo(this);
  }

  public void Show() {
    // The scroll and milestone highlight only run on the first visit or once past milestone 1.
    if (GameController.Instance.settings.FirstTimeForMap || GameController.Instance.settings.NextMilestoneIndex > 1) {
      gameObject.SetActive(true);
      // The content is scrolled so that the current milestone item sits at the top.
      content.anchoredPosition = new Vector2(content.anchoredPosition.x, -milestones[GameController.Instance.settings.NextMilestoneIndex - 1].GetComponent<RectTransform>().anchoredPosition.y);
      // On the first visit at milestone 1 the button lights at once, since the post-slide step
      // covers only key 0 for that case.
      if (GameController.Instance.settings.FirstTimeForMap && GameController.Instance.settings.NextMilestoneIndex == 1) {
        milestones[1].button.interactable = true;
        milestones[1].selector.gameObject.SetActive(true);
      }
      // Cleared before the slide, so later visits at milestone 1 take the plain branch.
      GameController.Instance.settings.FirstTimeForMap = false;
      // After the 0.5 s slide, keys index-2 and index-1 are enabled, e.g. index 4 lights keys 2
      // and 3; at index 2 both steps reach key 1.
      rectTransform.DOAnchorPosY(0, 0.5f).SetUpdate(UpdateType.Normal, true).OnComplete(() => {
        if (GameController.Instance.settings.NextMilestoneIndex > 2) {
          milestones[GameController.Instance.settings.NextMilestoneIndex - 2].button.interactable = true;
          milestones[GameController.Instance.settings.NextMilestoneIndex - 2].selector.gameObject.SetActive(true);
        }
        else if (GameController.Instance.settings.NextMilestoneIndex == 2) {
          milestones[1].button.interactable = true;
          milestones[1].selector.gameObject.SetActive(true);
        }
        milestones[GameController.Instance.settings.NextMilestoneIndex - 1].button.interactable = true;
        milestones[GameController.Instance.settings.NextMilestoneIndex - 1].selector.gameObject.SetActive(true);
      });
    }
    else {
      gameObject.SetActive(true);
      // Plain slide with no milestone highlighting.
      rectTransform.DOAnchorPosY(0, 0.5f).SetUpdate(UpdateType.Normal, true);
    }
  }

  public void Hide() {
    // Moves the panel 2835 units down, the same spot HideImmediately snaps to.
    rectTransform.DOAnchorPos(new Vector2(0, -2835), 0.5f).SetUpdate(UpdateType.Normal, true);
  }

  public void EarthButtonClicked() {
    GameController.Instance.EarthClicked();
  }

  public void MoonButtonClicked() {
    GameController.Instance.MoonClicked();
  }

  public void ShowMoonButton(string text, bool canClick, MapPlanetItem.ButtonSprite sprite) {
    moon.ShowButton(canClick, text, sprite);
  }

  public void ShowMoonFloors() {
    // Shows the last milestone's end value with the plural form of "floor".
    moon.ShowDisabledText(new StringBuilder().Append(GameController.Instance.milestones[GameController.Instance.milestones.Length - 1].end).Append(' ').Append(Localization.instance.GetPlural("floor", GameController.Instance.milestones[GameController.Instance.milestones.Length - 1].end)));
  }

  public void HideMoonButton() {
    moon.ShowDisabledText("");
  }

  public void ShowEarthButton() {
    // The Earth button is clickable with OPEN only when lastLocation is not 0; at 0 it reads
    // YOU_ARE_HERE and cannot be clicked.
    earth.ShowButton(GameController.Instance.settings.lastLocation != 0, GameController.Instance.settings.lastLocation != 0 ? Localization.instance.OPEN : Localization.instance.YOU_ARE_HERE, MapPlanetItem.ButtonSprite.BLUE);
  }

  public void HideEarthButton() {
    earth.ShowDisabledText("");
  }

  public void HideImmediately() {
    (transform as RectTransform).anchoredPosition = new Vector2(0, -2835);
  }

  public void Init(SettingsV2 settings) {
    earth = Instantiate(mapPlanetPrefab, content).GetComponent<MapPlanetItem>().SetEarth(this);
    moon = Instantiate(mapPlanetPrefab, content).GetComponent<MapPlanetItem>().SetMoon(this);
    mars = Instantiate(mapPlanetPrefab, content).GetComponent<MapPlanetItem>().SetMars(this);
    // The left-hand prefab is key 0. The keys after it alternate x between +350 for odd keys and -350
    // for even keys.
    milestones[0] = Instantiate(mapMilestoneLeftPrefab, content).GetComponent<MapMilestoneItem>().Set(0, 0, this);
    for (int i = 0; i < GameController.Instance.milestones.Length - 1; i++) {
      // Item x alternates from +350 at key 1 to -350 at key 2.
      milestones[i + 1] = Instantiate(mapMilestonePrefab, content).GetComponent<MapMilestoneItem>().Set(i + 1, i % 2 == 0 ? 350 : -350, this);
    }
    positions = content.GetComponentsInChildren<Image>().Select(i => i.rectTransform.anchoredPosition).ToArray();
    milestonesPaths = content.GetComponentsInChildren<RectTransform>().Where(t => t.GetComponent<Image>()).Where(t => t.gameObject.name.Contains("Path")).Select(p => p.anchoredPosition.y).ToArray();
    content.sizeDelta = new Vector2(2400, 5910);
    darker.senderId = UIController.UIStates.MAP;
    ShowEarthButton();
    if (GameController.Instance.settings.lastLocation == 1) ShowMoonButton(Localization.instance.YOU_ARE_HERE, false, MapPlanetItem.ButtonSprite.GREEN); else if (GameController.Instance.IsMoonUnlocked) ShowMoonButton(Localization.instance.OPEN, true, MapPlanetItem.ButtonSprite.GREEN); else ShowMoonFloors();
    mars.ShowDisabledText(Localization.instance.COMING_SOON);
    milestones[0].header.SetText(Localization.instance.GetMilestoneName(0));
    for (int i = 0; i < GameController.Instance.milestones.Length - 1; i++) {
      milestones[i + 1].header.SetText(Localization.instance.GetMilestoneName(i + 1));
    }
    // Every milestone starts locked with no selector; Show enables only the current and previous
    // ones.
    foreach (MapMilestoneItem milestone in milestones.Values) {
      milestone.button.interactable = false;
      milestone.selector.gameObject.SetActive(false);
    }
    foreach (var milestone in GameController.Instance.milestones) {
      // Milestones with no map item are only logged and skipped.
      if (milestones.ContainsKey(milestone.id)) {
        milestones[milestone.id].stack.SetText(milestone.reward.ToString());
        milestones[milestone.id].state = milestone.Completed ? MapMilestoneItem.State.Completed : MapMilestoneItem.State.Default;
        // Only the current key shows the indicator; keys up to it are sky blue and later ones
        // gray.
        milestones[milestone.id].indicator.SetActive(settings.NextMilestoneIndex - 1 == milestone.id);
        milestones[milestone.id].visual.color = settings.NextMilestoneIndex - 1 >= milestone.id ? Complement.SkyBlue : Complement.Gray;
      }
      else {
        Debug.Log($"milestones[milestone.id] doesExist - {milestone.name}");
      }
    }
    // The current and previous keys are forced to Current and Completed whatever their Completed
    // flags say.
    milestones[settings.NextMilestoneIndex - 1].state = MapMilestoneItem.State.Current;
    if (settings.NextMilestoneIndex - 2 >= 0) {
      milestones[settings.NextMilestoneIndex - 2].state = MapMilestoneItem.State.Completed;
    }
    // path counts whole segments marked hit and index counts hit points inside paths[path].
    // Distance 191–300 gives (0,0), 301–400 gives (1,0), above 400 gives (1,1), marking paths[0]
    // and paths[1].indices[0].
    var hitPaths = (path: 0, index: 0);
    if (settings.Distance > 190) {
      // The finder covers half of paths past distance 190 and a third otherwise.
      content.GetComponent<ClosestElementFinder>().endIndex = paths.Length / 2;
      hitPaths.path = 0;
      hitPaths.index = 0;
      if (settings.Distance > 300) {
        hitPaths.path = 1;
        hitPaths.index = 0;
        if (settings.Distance > 400) {
          hitPaths.path = 1;
          hitPaths.index = 1;
        }
      }
    }
    else {
      content.GetComponent<ClosestElementFinder>().endIndex = paths.Length / 3;
    }
    for (int i = 0; i < hitPaths.path; i++) {
      paths[i].hit = true;
      paths[i].Recreate();
    }
    for (int i = 0; i < hitPaths.index; i++) {
      paths[hitPaths.path].indices[i].hit = true;
      paths[hitPaths.path].Recreate();
    }
    if (settings.Distance > 190) {
      // Graying starts at paths.Length/maxPathNumber, e.g. with 6 paths it starts at index 3 for
      // distance 350 and at index 2 for 400 and above.
      int maxPathNumber = settings.Distance >= 400 ? 3 : 2;
      int j = 0;
      for (int i = paths.Length / maxPathNumber; i < paths.Length; i++) {
        if (settings.Distance > 400) {
          // hitPaths.path is at most 1 here, so these become false and the branch below sets them.
          // With index 1, j=0 gives start gray and end not gray; every later path gives both
          // false.
          paths[i].greyFromTheBeginning = hitPaths.path > 1;
          paths[i].greyFromTheEnd = hitPaths.path > 1;
          if (hitPaths.path == 1) {
            paths[i].greyFromTheBeginning = hitPaths.index > j;
            paths[i].greyFromTheEnd = hitPaths.index > j + 1;
          }
          j += 2;
        }
        else if (settings.Distance > 300) {
          // For distance 301–400 path is 1, so both flags end false.
          paths[i].greyFromTheBeginning = hitPaths.path > 1;
          paths[i].greyFromTheEnd = hitPaths.path > 1;
        }
        else {
          // Distance 191–300: every path in the range is gray at both ends.
          paths[i].greyFromTheBeginning = true;
          paths[i].greyFromTheEnd = true;
        }
        paths[i].color = Complement.Gray;
        if (Application.platform == RuntimePlatform.Android && settings.Distance == 125) {
          paths[i].hit = true;
        }
      }
      // Each path but the last is recolored from its own start flag and the next path's end flag;
      // the last keeps Gray.
      for (int i = paths.Length / maxPathNumber; i < paths.Length - 1; i++) {
        if (paths[i + 1].greyFromTheEnd && !paths[i].greyFromTheBeginning) {
          paths[i].color = new Color(0.485f, 0.737f, 0.729f, 0.733f);
        }
        else if (paths[i + 1].greyFromTheEnd && paths[i].greyFromTheBeginning) {
          paths[i].color = new Color(0.6f, 0.6f, 0.6f, 0.98f);
        }
      }
    }
    if (settings.Distance > 185) {
      // The model's map turns on above 185, and the finder only above 190.
      TheModel.Instance.Map.SetActive(true);
    }
    content.GetComponent<ClosestElementFinder>().enabled = settings.Distance > 190;
  }

  /// <summary>
  /// Expects settings.NextMilestoneIndex to be advanced already, since the next item comes from it.
  /// </summary>
  public void Unlock(int id) {
    milestones[id].state = MapMilestoneItem.State.Completed;
    milestones[id].indicator.SetActive(false);
    MapMilestoneItem next = milestones[GameController.Instance.settings.NextMilestoneIndex - 1];
    next.state = MapMilestoneItem.State.Current;
    next.indicator.SetActive(true);
    next.visual.color = Complement.SkyBlue;
  }

  /// <summary>
  /// Each item refreshes its own state display.
  /// </summary>
  public void Localize() {
    foreach (var item in milestones.Values) {
      item.UpdateState();
    }
  }
}
