/*
 * Holds the game's one settings object and connects it to the scene: it loads the settings,
 * switches which location is shown, generates new location data, and keeps gems, money, purchases
 * and tutorial progress. Awake sets the static Instance and a placeholder settings object with one
 * empty slot for each scene location. Start replaces that object with the locally stored settings
 * through LoadedCloudSaving, then gives LoadGame to Cloud.Init so that cloud data takes the same
 * path. Most changes are followed by Local.SaveSettings; gem changes are saved after a half-second
 * delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.App.Scripts.Model;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;
public class GameController : MonoBehaviour
				{
								/// <summary>
								/// Assigned in Awake; other classes, such as the bonus-floor and
								/// leaderboard code, read settings through it.
								/// </summary>
								public static GameController Instance;
								internal SettingsV2 settings;
								[SerializeField] Location location;
								ManagedInt _hard;
								/// <summary>
								/// Setting hard goes through HardChanged, which copies the value
								/// into settings and schedules a save. LoadedCloudSaving writes
								/// _hard directly, so loading does not start a save.
								/// </summary>
								internal ManagedInt hard { get => _hard; set { _hard = value; HardChanged(value); } }
								/// <summary>
								/// Runtime set of applied purchase ids, seeded in Awake and
								/// extended by ApplyPurchase. The saved list is settings.purchases,
								/// which this set does not replace.
								/// </summary>
								HashSet<string> purchases;
								public Milestones.Milestone[] milestones;
								public Landmark[] landmarks;
								/// <summary>
								/// Callback given to Cloud.Init, so cloud settings replace the
								/// current ones through the same steps as the local load.
								/// </summary>
								void LoadGame(SettingsV2 loaded)
								{
												Debug.LogError("2. Loaded from cloud 2");
												LoadedCloudSaving(loaded);
								}

								/// <summary>
								/// Shows only the location object at index and applies that entry's
								/// skybox, light, ground colours, ambient and fog. It then records
								/// the index and tells the level and music controllers. The index
								/// must be within location.locations.
								/// </summary>
								void ChangeLocation(int index)
								{
												Debug.LogError("Locations count: " + location.locations.Length);
												for (int i = 0; i < location.locations.Length; i++)
												{
																location.locations[i].gameObject.SetActive(i == index);
												}
												// The previous skybox is destroyed before its
												// replacement is created, so only one skybox
												// instance exists under the location.
												Destroy(location.skybox);
												location.skybox = Instantiate(location.locations[index].skybox, location.transform);
												location.light.color = location.locations[index].lightColor;
												location.skybox.SetActive(true);
												// sharedMaterial changes the material asset itself,
												// so every renderer that uses it takes the new
												// colours.
												location.ground.sharedMaterial.SetColor("_EmissionColor", location.locations[index].groundColorEmission);
												location.ground.sharedMaterial.SetColor("_Color", location.locations[index].groundColor);
												location.ambientColor = location.locations[index].ambientColor;
												location.ambientIntensity = location.locations[index].intensity;
												// The fog colour is taken from the entry's ambient
												// colour.
												location.fogColor = location.locations[index].ambientColor;
												location.fog.SetActive(location.locations[index].isFog);
												settings.SetCurrentLocation(index);
												Controller.levels.ChangeLocation();
												Controller.ambient.TurnLocationMusic(index);
								}
								/// <summary>
								/// The frame rate is set only when it is not already 60: 60 with
								/// quality on, otherwise 30. Then the slot at indexLocation - 1
								/// gets freshly generated data, so indexLocation counts from 1
								/// (indexLocation 1 fills slot 0). The first platform's material is
								/// set to the atlas for the current level.
								/// </summary>
								public void OpenLocation()
								{
												if (Application.targetFrameRate != 60)
												{
																if (settings.quality) Application.targetFrameRate = 60;
																else Application.targetFrameRate = 30;
												}
												settings.locations[settings.indexLocation - 1] = CreateEmptyLocation(settings.indexLocation - 1);

												string platformType = BlocksManager.GetPlatformAtlas(settings.level);
												settings.SetCurrentLocation(settings.indexLocation - 1);
												location.platforms[0].GetComponent<BlockSpawner>().SetMaterial(platformType);
								}
								internal readonly int tutorialStepsAll = 10;
								internal int tutorialSteps = -1;
								void Awake()
				{
								Instance = this;
								// The settings object is sized to the scene's locations before any
								// load, so later indexing by location has an array to use.
								purchases = new HashSet<string>() { "p0","p4","p9","p21","p13","p47"};
								settings = new SettingsV2 { locations = new LocationSettings[location.locations.Length], purchases = new HashSet<string>() };
								Debug.Assert(tutorialSteps < tutorialStepsAll);
				}
				void Start()
				{
								// The local load runs first so the game has settings at once; a
								// later cloud result replaces them through LoadGame.
								LoadedCloudSaving(Local.GetSettings(settings));
								Cloud.Init(LoadGame);
				}

				
				/// <summary>
				/// The save is delayed half a second with DOTween. Each change in that window
				/// schedules its own save; OnApplicationQuit saves at once.
				/// </summary>
				private void HardChanged(int hard)
				{
								settings.hard = hard;
								DOVirtual.DelayedCall(0.5f, () => Local.SaveSettings(this));
				}
				/// <summary>
				/// A change still waiting for its delayed save is kept when the app quits.
				/// </summary>
				void OnApplicationQuit()
				{
								Local.SaveSettings(this);
				}
				/// <summary>
				/// Builds random data for the location slot at index and stores it in
				/// settings.locations[index]. Random.Range with ints excludes its maximum, so
				/// indexBackground is in [0, backgrounds.Length), and it also indexes
				/// location.locations. Both branches of the coin flip assign the same three
				/// platform lists. At the end these lists are replaced by the entry named by the
				/// background digit.
				/// </summary>
				private LocationSettings CreateEmptyLocation(int index)
				{
								int level = settings.level;
								LocationSettings location = new LocationSettings();
								location.index = index;
								int indexBackground = UnityEngine.Random.Range(0, this.location.backgrounds.Length);
								Debug.LogError("location.texture: " + location.texture);
								Debug.LogError("backgrounds.Length: " + this.location.backgrounds.Length);
								Debug.LogError("indexBackground: " + indexBackground);
								Debug.LogError("backgrounds[indexBackground]: " + this.location.backgrounds[indexBackground]);
								location.texture = this.location.backgrounds[indexBackground].texturePath;
								location.platformAtlas = "P";

								if (UnityEngine.Random.Range(0, 2) > 0)
								{
												location.platformsLeft = this.location.locations[indexBackground].platformsLeft;
												location.platformsCenter = this.location.locations[indexBackground].platformsCenter;
												location.platformsRight = this.location.locations[indexBackground].platformsRight;
								}
								else
								{
												string skin = BlocksManager.GetPlatformAtlas(level);
												Debug.Log("на подходе: " + skin + "    " + this.location.locations[indexBackground].platformsLeft);

												location.platformsLeft = this.location.locations[indexBackground].platformsLeft;
												location.platformsCenter = this.location.locations[indexBackground].platformsCenter;

												if (level == 0)
												{
																location.platformsRight = this.location.locations[indexBackground].platformsRight;
												}
												else
												{
																location.platformsRight = this.location.locations[indexBackground].platformsRight;
												}
								}

								SettingsV2 set = settings;
								
								if (level == 0)
								{
												Debug.LogError("wtf? -> level = 0");
												// A level of 0 is replaced by a random level from 1
												// to levelsCount - 1; the skin arrays below are then
												// indexed by that level.
												settings.level = UnityEngine.Random.Range(1, settings.levelsCount);
								}
								set.platformSkins[set.level] = BlocksManager.levels[set.level];
								set.animateSkins[set.level] = index;
								// The int overload gives 1 to 4, so background is "B1" to "B4".
								set.background = "B" + Random.Range(1, 5);

								// Генерация точек
								int count = UnityEngine.Random.Range(this.location.minMoving, this.location.maxMoving);
								set.movementPoints = new Movement[count];
								for (int i = 0; i < count; i++)
								{
												Movement movement = new Movement();
												int x = UnityEngine.Random.Range(-24, 25);
												// y runs from 10 up to 24 plus the level, so higher
												// levels allow higher start points.
												int y = UnityEngine.Random.Range(10, 25 + settings.level);
												movement.start = new Vector3(x, y, 0);
												movement.angles = new Vector3[UnityEngine.Random.Range(0, 2) > 0 ? 1 : 2];
												for (int j = 0; j < movement.angles.Length; j++)
																movement.angles[j] = new Vector3(0, 0, Random.Range(0, 4) * 90);

												if (movement.angles.Length > 1)
												{
																// Two equal angles are made different: for example,
																// 180 and 180 become 180 and 270.
																if (movement.angles[0] == movement.angles[1])
																				movement.angles[1].z += 90;
												}
												var sizes = Enum.GetValues(typeof(EnemySize));
												movement.size = UnityEngine.Random.Range(0, 3) > 0 ? (EnemySize)UnityEngine.Random.Range(0,sizes.Length) : (EnemySize)sizes.GetValue(UnityEngine.Random.Range(0, sizes.Length));
												// The int Range excludes 11, which gives 2 to 10.
												movement.number = UnityEngine.Random.Range(2, 11); // 2-10
												// One time in five the speed is fast, from 4 to 6;
												// otherwise it is from 1 to 4.
												movement.speed = UnityEngine.Random.Range(0, 5) == 0 ? Random.Range(4f, 6f) : Random.Range(1f, 4f);
												movement.paralell = UnityEngine.Random.Range(0.5f, 2f);
												set.movementPoints[i] = movement;
								}

								// Генерация координат препятствий
								count = UnityEngine.Random.Range(this.location.minObstacles, this.location.maxObstacles) - 1;
								location.obstacles = new ObstacleLocation[count];
								for (int i = 0; i < count; i++)
								{
												ObstacleLocation obstacle = new ObstacleLocation();
												obstacle.leftRight = "50";
												if (i > 0)
												{
																// Each offset adds twice the previous obstacle's
																// count plus offset to a random step, so offsets
																// grow along the row. For example, a previous offset
																// 3 and count 4 give 14 plus the step.
																obstacle.offset = UnityEngine.Random.Range(this.location.zOffsetMin, this.location.zOffsetMax) + (location.obstacles[i - 1].count + location.obstacles[i - 1].offset) * 2;
																if (settings.level == level - 3) obstacle.count = BlocksManager.SurprisesCount;
																else obstacle.count = UnityEngine.Random.Range(this.location.blocksMin, this.location.blocksMax);
												}
												else
												{
																obstacle.offset = UnityEngine.Random.Range(this.location.zOffsetMin, this.location.zOffsetMax);
																if (settings.level == level - 3) obstacle.count = BlocksManager.SurprisesCount;
																else obstacle.count = UnityEngine.Random.Range(this.location.blocksMin, this.location.blocksMax);
												}
												location.obstacles[i] = obstacle;
								}
								// The digit after "B" (1 to 4) picks the platform lists, so
								// location.locations needs at least five entries.
								location.platformsLeft = this.location.locations[Int32.Parse(set.background.Remove(0, 1))].platformsLeft;
								location.platformsRight = this.location.locations[Int32.Parse(set.background.Remove(0, 1))].platformsRight;
								location.platformsCenter = this.location.locations[Int32.Parse(set.background.Remove(0, 1))].platformsCenter;
								set.locations[index] = location;
								return location;
				}

				/// <summary>
				/// Stores the given location data in the slot named by its own index and returns
				/// the whole settings object.
				/// </summary>
				public SettingsV2 GetSettings(LocationSettings settings)
				{
								this.settings.locations[settings.index] = settings;
								return this.settings;
				}

				internal void TutorialStepDone(int step)
				{
								// Each step is one bit of the mask; for example, step 3 sets bit
								// value 8. The change is saved immediately.
								settings.tutorialSteps |= 1 << step;
								Local.SaveSettings(this);
				}

				/// <summary>
				/// The id is recorded in the saved list, applied to the runtime set, and then
				/// saved.
				/// </summary>
				internal void AddAndApplyPurchase(string id)
				{
								settings.purchases.Add(id);
								ApplyPurchase(id);
								Local.SaveSettings(this);
				}

				private void ApplyPurchase(string id)
				{
								purchases.Add(id);
				}

				public bool IsMoonUnlocked
				{
								// The moon is slot 1; it counts as unlocked once that slot holds
								// data.
								get { return settings.locations[1] != null; }
				}

				public void EarthClicked()
				{
								ChangeLocation(0);
				}
				public void MoonClicked()
				{
								// The moon is generated only when the global progress value
								// reaches 1. After that, each click just switches to slot 1.
								if (!IsMoonUnlocked && GetGlobalProgress().Item2 >= 1f)
												UnlockMoon();
								if (IsMoonUnlocked)
												ChangeLocation(1);
				}

				/// <summary>
				/// Generates slot 1 and saves it without checking progress; MoonClicked makes that
				/// check.
				/// </summary>
				public void UnlockMoon()
				{
								settings.locations[1] = CreateEmptyLocation(1);
								Local.SaveSettings(this);
				}
				/// <summary>
				/// Counts the frames drawn in one second of real time while each frame adds 50
				/// blocks near the camera target. It stores k / 60 in PlayerPrefs, using integer
				/// division (45 frames give 0, 120 give 2), then loads the Loader scene.
				/// </summary>
				IEnumerator FPSTest()
				{
								Local.GetSettings(settings);
								yield return new WaitForEndOfFrame();
								float end = Time.realtimeSinceStartup + 1;
								int k = 0;
								while (Time.realtimeSinceStartup < end)
								{
												Render();
												k++;
												yield return new WaitForEndOfFrame();
								}
								void Render()
								{
												for (int i = 0; i < 50; i++)
												{
																GameObject block = Instantiate(location.platforms[0].blockSpawner.prefabComponent.gameObject, location.transform);
																location.platforms[0].sections.Add((block.GetComponent<Block>(), CameraController.target.position + Vector3.right * Random.Range(-5, 5), Vector3.zero));
												}
								}
								PlayerPrefs.SetInt("Floors pack 2", k / 60);
								Debug.LogError("FPS " + k);
								UnityEngine.SceneManagement.SceneManager.LoadScene("Loader");
				}
				/// <summary>
				/// Reads through the static Instance, not through this object.
				/// </summary>
				public bool IsAllTutorials()=> Instance.settings.IsAllTutorials();

				/// <summary>
				/// Schedules the three reminders anew, each with the next of the texts.
				/// </summary>
				public void UpdateNotifications()
				{
								// All earlier reminders are removed first. Then reminders 1 to 3
								// are scheduled with text indexes 0 to 2.
								RemoveAllNotifications();
								for (int i = 1; i <= 3; i++)
												Controller.notifications.ScheduleGlobalNotifications(i, i - 1);
				}

				public void RemoveAllNotifications()
				{
								Controller.notifications.RemoveAllNotifications();
				}
				
				/// <summary>
				/// Item1 counts the entries of settings.floors above 0. Item2 averages the current
				/// progress of the first three milestones at the current level. For example,
				/// progress values of 1, 0.5 and 0 give 0.5.
				/// </summary>
				public Tuple<int, float> GetGlobalProgress() 
				{ 
								int count = 0;
								float progress = 0;
								foreach (int floor in settings.floors)
								{
												if (floor > 0) count++;
								}
								for (int i = 0; i < 3; i++)
								{
												progress += milestones[i].GetMilestone(settings.level).CurrentProgress()/3;
								}
								return new Tuple<int, float>(count, progress);
				}

				/// <summary>
				/// Steps in order: the settings are replaced, gems are set without a save, sound,
				/// music and purchases are applied, and an empty current slot is generated by
				/// OpenLocation. Then the game switches to that location and saves. indexLocation
				/// must be at least 1.
				/// </summary>
				public void LoadedCloudSaving(SettingsV2 settings) 
				{
								this.settings = settings;
								_hard = settings.hard;
								Controller.sound.SetSoundsEnabled(settings.soundEnabled);
								Controller.ambient.SetMusic(settings.musicEnabled);
								foreach (string id in settings.purchases)
												ApplyPurchase(id);
								if (settings.locations[settings.indexLocation - 1] == null)
												OpenLocation();
								ChangeLocation(settings.indexLocation - 1);
								Local.SaveSettings(this);
				}

				/// <summary>
				/// When there are too few gems, nothing changes and false is returned. For example,
				/// 5 gems and a cost of 7 give false; a cost of 3 leaves 2, and the setter
				/// schedules a save.
				/// </summary>
				public bool MinusGems(int count) 
				{ 
								if (hard < count)
												return false;
								hard -= count;
								return true;
				}

				/// <summary>
				/// The boosts running now, and the income bonus they add (0 with none).
				/// </summary>
				internal readonly List<string> activeFeatures = new List<string>();
				float bonus;
				public float GetBonus() => bonus;
				public void SetBonus(float bonus) => this.bonus = bonus;

				/// <summary>
				/// The wheel of fortune is on the screen.
				/// </summary>
				internal bool BonusShowOnTheScreen;
				internal readonly Level Level = new Level();
				internal readonly List<SkipButton> lootButtons = new List<SkipButton>();
				/// <summary>
				/// Indexed by lastLocation as it stands, with no subtraction of 1, unlike
				/// indexLocation.
				/// </summary>
				internal LocationSettings Location => settings.locations[settings.lastLocation];
				internal int Floor => Controller.levels.map.height;

				/// <summary>
				/// The money of the current location; setting it saves.
				/// </summary>
				internal double money
				{
								get => Location.points;
								// Only increases are added to earned. Going from 100 to 150 adds
								// 50, and then dropping to 80 leaves earned unchanged. Every
								// assignment saves.
								set { if (value > Location.points) Location.earned += value - Location.points; Location.points = value; Local.SaveSettings(this); }
				}

				/// <summary>
				/// The coins a bonus pays on a floor: ten a floor of the tower.
				/// </summary>
				internal double BonusReward(int floor) => 10 * (floor + 1);

				public void ShowWheel(Action<int> spun, WheelPosition position, int sectors, bool ad)
				{
								// The flag is set before the wheel appears.
								BonusShowOnTheScreen = true;
								FortuneWheel.Instance.Show(spun, position.type, sectors);
				}

				public void AddLootButton(SkipButton button)
				{
								lootButtons.Add(button);
								// The button is placed at its stored local position before it is
								// shown.
								button.button.transform.localPosition = button.position;
								button.button.SetActive(true);
				}

				/// <summary>
				/// A gift block pays the bonus of the floor it came from.
				/// </summary>
				public void AddGift(BlockInfo gift)
				{
								// For example, a gift from level 4 pays 50. Because it goes
								// through the money setter, earned is also updated and the
								// settings are saved.
								money += BonusReward(gift.level);
				}

				public void AddGift(List<BlockInfo> gifts)
				{
								// Each gift goes through the money setter separately, so each one
								// saves.
								foreach (BlockInfo gift in gifts)
												AddGift(gift);
				}

				/// <summary>
				/// A character met on its bonus floor joins the location at a level.
				/// </summary>
				internal void AddCharacter(string name, int level)
				{
								// A location with no characters yet starts from an empty array.
								var characters = new List<CharacterSettings>(Location.characters ?? new CharacterSettings[0]);
								characters.Add(new CharacterSettings { name = name, level = level });
								Location.characters = characters.ToArray();
								Local.SaveSettings(this);
				}
}
