using UnityEngine;
using UnityEngine.Purchasing;
using DG.Tweening;
using Firebase;
using System;
using Newtonsoft.Json;

/// <summary>
/// Static entry point for analytics and crash context. Every method body is empty, so callers can
/// report from anywhere and nothing is sent. Every member is static, so no instance needs to be
/// created or kept.
/// </summary>
public class Analytics 
{
	#region EVENT STRING CONSTANTS

	/// <summary>
	/// Event names are the strings that appear in reports, not the constant names. Renaming a value
	/// starts a new event series rather than continuing the old one. All values use lowercase
	/// snake_case; keep new ones in the same form.
	/// </summary>
	private const string EVENT_FLOOR_WAS_BUILT = "floor_was_built";
	private const string EVENT_FLOOR_WAS_UPGRADED = "floor_was_upgraded";
	private const string EVENT_NEW_TYPE_OF_FLOOR = "new_type_of_floor";
	private const string EVENT_USER_CLICKS_SPEED_BUTTON = "user_clicks_speed_button";
	/// <summary>
	/// The constant name leaves out "user_", but the value has it. Go by the value when matching
	/// reports.
	/// </summary>
	private const string EVENT_ACCEPTED_SPEED_BUTTON = "user_accepted_speed_button";
	private const string EVENT_FREE_SPEED_BUTTON = "free_speed_button";
	private const string EVENT_BONUS_FLOOR = "bonus_floor";
	private const string EVENT_FREE_CHEST = "free_chest";
	private const string EVENT_ADD_TO_QUEUE = "add_to_queue";
	private const string EVENT_TUTORIAL_STEP_STARTED = "tutorial_step_started";
	private const string EVENT_TUTORIAL_STEP_COMPLETED = "tutorial_step_completed";
	private const string EVENT_INITIALIZE = "initialize";
	private const string EVENT_OPEN_UPGRADE_MENU = "open_upgrade_menu";
	private const string EVENT_OPEN_BUILD_MENU = "open_build_menu";
	/// <summary>
	/// "falled" is spelled this way in the event value itself. Correcting it would produce a
	/// different event name.
	/// </summary>
	private const string EVENT_BONUS_NPC_FALLED = "bonus_npc_falled";
	private const string EVENT_BONUS_NPC_CLICKED = "bonus_npc_clicked";
	private const string EVENT_BONUS_CHEST_FALLED = "bonus_chest_falled";
	private const string EVENT_BONUS_CHEST_CLICKED = "bonus_chest_clicked";
	private const string EVENT_SYSTEM_VOLUME = "system_volume";
	private const string EVENT_OPENED_FROM_NOTIFICATION = "opened_from_notification";
	private const string EVENT_ACCEPTED_DRONE = "user_accepted_drone";
	private const string EVENT_FREE_DRONE = "free_drone";
	private const string EVENT_RATE_APP = "rate_app";
	private const string EVENT_POLICY_CLICKED = "policy_clicked";
	private const string EVENT_CAMERA_TYPE = "camera_type";
	private const string EVENT_NOT_VALID_RECEIPT = "not_valid_receipt";
	private const string EVENT_SANDBOX_RECEIPT = "sandbox_receipt";
	/// <summary>
	/// The value carries the "_clicked" suffix, but the constant name does not.
	/// </summary>
	private const string EVENT_DISCORD = "discord_clicked";
	private const string EVENT_ODD_SHOWN = "odd_shown";
	private const string EVENT_TEST_PARAMS = "test_params";
	private const string EVENT_START_TAP_CHALLENGE = "start_tap_challenge";
	private const string EVENT_END_TAP_CHALLENGE = "end_tap_challenge";
	private const string EVENT_PURCHASE_FAILED = "purchase_failed";
	private const string EVENT_IN_APP_PURCHASES_FAILED = "purchases_init_failed";
	private const string EVENT_OFFLINE_CLICK_WATCH_AD = "offline_click_watch_ad";
	private const string EVENT_OFFLINE_AD_WATCH = "offline_ad_watch";
	private const string EVENT_HOLD_MANAGER = "hold_manager";
	private const string EVENT_APP_LIFETIME = "app_lifetime";
	private const string EVENT_DOUBLE_MONEY = "double_money";
	private const string EVENT_LANGUAGE = "language";
	/// <summary>
	/// The value is "quality_set", not "quality". "quality" is the value of the separate parameter
	/// key PARAM_QUALITY.
	/// </summary>
	private const string EVENT_QUALITY = "quality_set";
	private const string EVENT_MAP_BUTTON = "map_button_click";
	private const string EVENT_CHARACTER_BUTTON = "character_button_click";
	private const string EVENT_HARD_CURRENCY = "hard_currency";
	private const string EVENT_LOW_FPS = "low_fps";
	private const string EVENT_GOOD_FPS = "good_fps";
	private const string EVENT_SCROLL_MODE = "scroll_mode";
	private const string EVENT_SHOP_OPENED = "shop_opened";
	private const string EVENT_BOUGHT_INSTANT_COINS = "bought_instant_coins";
	private const string EVENT_PURCHASE_GEMS_AFTER_POPUP = "purchase_gems_after_popup";
	private const string EVENT_BOUGHT_INSTANT_FLOORS = "bought_instant_floors";
	private const string EVENT_BOUGHT_BOOSTER = "bought_booster";
	private const string EVENT_USER_CONSENT = "user_consent";
	private const string EVENT_SHOW_CONSENT = "show_consent";
	private const string EVENT_NEW_TASK = "task_new";
	private const string EVENT_TASK_COMPLETED = "task_completed";
	private const string EVENT_TASK_CLAIMED = "task_claimed";
	private const string EVENT_SHOW_TASK = "task_popup_show";
	private const string EVENT_HIDE_TASK = "task_popup_hide";
	private const string EVENT_AD_LOAD_FAILED = "ad_load_failed";
	private const string EVENT_CREATE_TOURNAMENT = "create_tournament";
	private const string EVENT_END_TOURNAMENT = "end_tournament";
	private const string EVENT_TOURNAMENT_CLICKED = "tournament_clicked";
	/// <summary>
	/// The APPMETRICA_ prefix only groups these constants. The values themselves carry no prefix.
	/// </summary>
	private const string EVENT_APPMETRICA_ADS_AVAILABLE = "video_ads_available";
	private const string EVENT_APPMETRICA_ADS_STARTED = "video_ads_started";
	private const string EVENT_APPMETRICA_ADS_WATCH = "video_ads_watch";
	private const string EVENT_APPMETRICA_PAYMENT_SUCCEED = "payment_succeed";
	private const string EVENT_APPMETRICA_RATE_US = "rate_us";

	/// <summary>
	/// Level start and finish are paired. A finish event is expected to use the same level number
	/// and location as its start event.
	/// </summary>
	private const string EVENT_APPMETRICA_LEVEL_START = "level_start";
	private const string EVENT_APPMETRICA_LEVEL_FINISH = "level_finish";

	private const string PARAM_APPMETRICA_AD_TYPE = "ad_type";
	private const string PARAM_APPMETRICA_PLACEMENT = "placement";
	private const string PARAM_APPMETRICA_RESULT = "result";
	private const string PARAM_APPMETRICA_CONNECTION = "connection";
	private const string PARAM_APPMETRICA_INAPP_ID = "inapp_id";
	private const string PARAM_APPMETRICA_CURRENCY = "currency";
	private const string PARAM_APPMETRICA_PRICE = "price";
	private const string PARAM_APPMETRICA_INAPP_TYPE = "inapp_type";
	private const string PARAM_APPMETRICA_SHOW_REASON = "show_reason";
	/// <summary>
	/// The value is identical to PARAM_LEVEL ("level"). Either constant yields the same key, so the
	/// two can be swapped without changing the report.
	/// </summary>
	private const string PARAM_APPMETRICA_LEVEL = "level";
	/// <summary>
	/// The value is identical to PARAM_TIME ("time").
	/// </summary>
	private const string PARAM_APPMETRICA_TIME = "time";
	private const string PARAM_APPMETRICA_RATE_RESULT = "rate_result";

	/// <summary>
	/// These are parameter values, not keys. They fill keys such as PARAM_APPMETRICA_RESULT. Note
	/// that "canceled" and "cancel" are distinct values with no shared meaning.
	/// </summary>
	private const string PARAM_APPMETRICA_VALUE_SUCCESS = "success";
	private const string PARAM_APPMETRICA_VALUE_NOT_AVAILABLE = "not_available";
	private const string PARAM_APPMETRICA_VALUE_START = "start";
	private const string PARAM_APPMETRICA_VALUE_CANCEL = "cancel";
	private const string PARAM_APPMETRICA_VALUE_WATCHED = "watched";
	private const string PARAM_APPMETRICA_VALUE_CLICKED = "clicked";
	private const string PARAM_APPMETRICA_VALUE_CANCELED = "canceled";
	private const string PARAM_APPMETRICA_VALUE_NEW_PLAYER = "new_player";

	private const string PARAM_TUTORIAL_STEP = "tutorial_step";
	private const string PARAM_LEVEL = "level";
	private const string PARAM_FLOOR_TYPE = "floor_type";
	private const string PARAM_ACCEPTION = "is_accepted";
	private const string PARAM_VOLUME = "volume";
	private const string PARAM_NOTIFICATION_ID = "notification_id";
	private const string PARAM_IS_LONG_CLICK = "is_long_click";
	private const string PARAM_SOURCE = "source";
	private const string PARAM_MESSAGE = "message";
	private const string PARAM_IS_SPEED = "is_speed";
	private const string PARAM_NUMBER = "number";
	private const string PARAM_TUTORIAL_STEPS = "tutorial_steps";
	private const string PARAM_TAP_MIN_FLOOR = "tap_min_floor";
	private const string PARAM_INTERSTITIAL = "interstitial";
	private const string PARAM_EVENT = "event";
	private const string PARAM_PAUSE = "pause";
	private const string PARAM_RESUME = "resume";
	private const string PARAM_QUIT = "quit";
	private const string PARAM_WIN = "win";
	private const string PARAM_TIME = "time";
	private const string PARAM_TAPS_PER_SECOND = "taps_per_second";
	private const string PARAM_LAYOUT = "layout";
	private const string PARAM_APPENDED = "is_appended";
	private const string PARAM_BALANCE = "balance";
	private const string PARAM_TALK_TYPE = "talk_type";
	private const string PARAM_LOCATION = "location";
	private const string PARAM_SYSTEM_LANGUAGE = "system_language";
	/// <summary>
	/// "choosen" is spelled this way in the key. Correcting it would split the data into two keys.
	/// </summary>
	private const string PARAM_CHOOSEN_LANGUAGE = "choosen_language";
	/// <summary>
	/// The constant is named BONUS_FLOOR, but the key it sends is just "floor".
	/// </summary>
	private const string PARAM_BONUS_FLOOR = "floor";
	private const string PARAM_CHARACTER = "character";
	private const string PARAM_FLOORS_COUNT = "floors_count";
	private const string PARAM_ACTION = "action";
	private const string PARAM_PLACE = "place";
	private const string PARAM_PACK_INDEX = "pack_index";
	private const string PARAM_TASK_TYPE = "task_type";
	private const string PARAM_SKIPPED = "skipped";
	private const string PARAM_FIRST_TIME = "first_time";
	private const string PARAM_FLOORS_BUILT = "floors_built";
	private const string PARAM_IS_ENDED = "is_ended";
	private const string PARAM_NETWORK_NAME = "network_name";
	private const string PARAM_ERROR_CODE = "error_code";

	#endregion

	#region CRASHLYTICS CONSTANTS
	/// <summary>
	/// These are keys for crash context, not analytics events. Each call overwrites the value last
	/// stored under the same key.
	/// </summary>
	private const string CRASHLYTICS_SEQUENCE = "sequence";
	private const string CRASHLYTICS_BLOCK = "block";
	private const string CRASHLYTICS_CURRENT_FLOOR = "current_floor";
	private const string CRASHLYTICS_CURRENT_FLOOR_NUMBER = "current_floor_number";
	private const string CRASHLYTICS_CURRENT_BONUS_FLOOR_INFO = "current_bonus_floor_info";
	/// <summary>
	/// This shares the value "language" with EVENT_LANGUAGE, but the two live in separate
	/// namespaces (crash key and event name).
	/// </summary>
	private const string CRASHLYTICS_LANGUAGE = "language";
	#endregion

	#region FPS CONSTANTS
	/// <summary>
	/// Parameters for the FPS and test-parameter events, grouped apart from the general parameter
	/// keys above.
	/// </summary>
	private const string PARAM_CAMERA = "camera";
	private const string PARAM_FPS = "fps";	
	private const string PARAM_FPS_TIME = "fps_time";
	private const string PARAM_FRAMES = "frames";
	private const string PARAM_LOW_FRAMES = "low_frames";
	private const string PARAM_QUALITY = "quality";
	private const string PARAM_TUTORIAL_SKIN = "tutorial_skin";
	#endregion

	/// <summary>
	/// Starts false, and nothing in this class ever changes it.
	/// </summary>
	private static bool isFbInitCalled = false;

	#region INITIALIZATION
	/// <summary>
	/// An empty hook. Calling it any number of times, in any order relative to the other methods,
	/// has no effect.
	/// </summary>
	public static void Init()
	{
	}

	public static void Resume()
	{
	}

	private static void TryToCreateFb()
	{
	}

	private static void FbIsInit()
	{
	}
	#endregion

	#region SENDERS
	/// <summary>
	/// Generic senders. The overload is chosen from the compile-time types of the values. For
	/// example, passing 5 instead of "5" picks an int overload, which reports the value as a number
	/// rather than a string.
	/// </summary>
	public static void SendEvent(string e)
	{
	}

	/// <summary>
	/// This takes any boxed value, so it also matches calls whose value type has no typed overload,
	/// including null.
	/// </summary>
	public static void SendEvent(string e, string paramName, object paramValue)
	{
	}

	public static void SendEvent(string e, string firstParam, int firstValue, string secondParam, string secondValue)
	{
	}

	public static void SendEvent(string e, string firstParam, int firstValue, string secondParam, int secondValue)
	{
	}

	public static void SendEvent(string e, string firstParam, bool firstValue, string secondParam, bool secondValue)
	{
	}

	public static void SendEvent(string e, string firstParam, bool firstValue, string secondParam, string secondValue)
	{
	}

	public static void SendEvent(string e, string firstParam, string firstValue, string secondParam, string secondValue)
	{
	}

	/// <summary>
	/// Parameters are positional name/value pairs. The order of arguments must match the order of
	/// types in the signature, or the call binds to a different overload or fails to compile.
	/// </summary>
	public static void SendEvent(string e, string firstParam, string firstValue, string secondParam, bool secondValue, string thirdParam, bool thirdValue,
		string fourthParam, int fourthValue, string fifthParam, int fifthValue)
	{
	}

	public static void SendEvent(string e, string firstParam, string firstValue, string secondParam, bool secondValue, string thirdParam, bool thirdValue,
		string fourthParam, int fourthValue, string fifthParam, int fifthValue, string sixthParam, bool sixthValue, string seventhParam, bool seventhValue)
	{
	}

	public static void SendEvent(string e, string firstParam, string firstValue, string secondParam, string secondValue, string thirdParam, string thirdValue, string fourthParam, int fourthValue)
	{
	}

	public static void SendEvent(string e, string firstParam, bool firstValue, string secondParam, int secondValue, string thirdParam, string thirdValue)
	{
	}

	public static void SendEvent(string e, string firstParam, bool firstValue, string secondParam, int secondValue, string thirdParam, int thirdValue)
	{
	}

	public static void SendEvent(string e, string firstParam, int firstValue, string secondParam, int secondValue, string thirdParam, string thirdValue)
	{
	}

	public static void SendEvent(string e, string firstParam, string firstValue, string secondParam, string secondValue, string thirdParam, int thirdValue)
	{
	}

	/// <summary>
	/// The float values here keep their fractions. Do not round them for the int overloads.
	/// </summary>
	public static void SendEvent(string e, string firstParam, bool firstValue, string secondParam, float secondValue, string thirdParam, bool thirdValue,
		string fourthParam, float fourthValue, string fifthParam, string fifthValue)
	{
	}

	public static void SendEvent(string e, string firstParam, int firstValue, string secondParam, float secondValue, string thirdParam, int thirdValue,
		string fourthParam, int fourthValue)
	{
	}

	/// <summary>
	/// This records a key/value pair for crash context, not an analytics event. The keys used with
	/// it are the CRASHLYTICS_ constants.
	/// </summary>
	private static void SendCrashlyticsEvent(string name, string value)
	{
	}

	internal static void EndOfTheLevel(int level, string location)
	{
	}

	internal static void UpgradeFloorType(int index, Enums.UpgradeSource source)
	{
	}

	internal static void FirstOpen(int index)
	{
	}

	internal static void PressSpeedButton()
	{
	}

	internal static void SpeedShown(bool isConfirmed, bool isFree)
	{
	}

	/// <summary>
	/// There are two overloads. The shorter one leaves out the skipped and firstTime flags, so
	/// existing callers of the shorter form stay valid.
	/// </summary>
	internal static void BonusShown(string floor, bool isConfirmed, bool isFree, bool isSpeed, int level, int levelsCount)
	{
	}

	internal static void BonusShown(string floor, bool isConfirmed, bool isFree, bool isSpeed, int level, int levelsCount, bool skipped, bool firstTime)
	{
	}

	/// <summary>
	/// TutorialStart and TutorialStep correspond to the started and completed tutorial events, and
	/// are sent with the same step number.
	/// </summary>
	internal static void TutorialStart(int step)
	{
	}

	internal static void TutorialStep(int step)
	{
	}

	internal static void AddToQueue(int index, Enums.AddToQueueSource source)
	{
	}

	internal static void OpenBuildMenu(int level)
	{
	}

	internal static void OpenUpgradesMenu(int level)
	{
	}

	internal static void Initialization()
	{
	}

	internal static void BonusChestFalled()
	{
	}

	internal static void BonusNpcFalled()
	{
	}

	internal static void BonusNpcClicked()
	{
	}

	internal static void BonusChestClicked()
	{
	}

	internal static void SendSystemVolume(float volume)
	{
	}

	internal static void OpenedFromNotification(string identifier)
	{
	}

	internal static void DroneShown(bool isConfirmed, bool free, bool isSpeed)
	{
	}

	/// <summary>
	/// The index is an int while the stored context values are strings. Any conversion therefore
	/// belongs here, not in callers.
	/// </summary>
	internal static void SendCurrentSequence(string sequence, int index)
	{
	}

	internal static void SendCurrentBlock(string block)
	{
	}

	internal static void SendCurrentFloor(string floor)
	{
	}

	internal static void SendCurrentFloorNumber(string number)
	{
	}

	internal static void SendCurrentBonusFloorInfo(string info)
	{
	}

	internal static void SendCurrentLanguage(string lang)
	{
	}

	/// <summary>
	/// There are two SendCrash overloads: one takes the exception object, the other takes raw bytes
	/// with a point label and exception text.
	/// </summary>
	internal static void SendCrash(Exception e)
	{
	}

	private static void InitCrashlyticsHandler()
	{
	}

	/// <summary>
	/// The signature matches Unity's Application.logMessageReceived callback, so it can be attached
	/// as a log handler.
	/// </summary>
	private static void LogHandler(string condition, string stackTrace, LogType type)
	{
	}

	public static void LogCrashlytics(string message)
	{
	}

	public static void SendCrash(byte[] bytes, string point, string exception)
	{
	}

	internal static void SendRateApp()
	{
	}

	/// <summary>
	/// Overloaded with the parameterless SendRateApp. The stars value is the only difference
	/// between the two.
	/// </summary>
	internal static void SendRateApp(int stars)
	{
	}

	internal static void PolicyClicked()
	{
	}

	internal static void PolicyLongClicked()
	{
	}

	/// <summary>
	/// Methods for send In-App purchases data
	/// </summary>
	public static void InAppPurchase(Product product)
	{
	}

	public static void NotValidInAppPurchase(string message)
	{
	}
	#endregion

	#region FIREBASE APP METRICA

	/// <summary>
	/// The isLoaded, isStarted and isFinished/isClicked flags correspond to the result values
	/// declared above (success, not_available, watched, clicked, canceled).
	/// </summary>
	public static void SendVideoAdsAvailable(string type, AdPlacement placement, bool isLoaded)
	{
	}

	public static void SendVideoAdsStarted(string type, AdPlacement placement, bool isStarted)
	{
	}

	public static void SendVideoAdsWatch(string type, AdPlacement placement, bool isFinished, bool isClicked)
	{
	}

	/// <summary>
	/// Private, so it is reached only from inside this class. Price is a float and keeps store
	/// fractions such as 0.99.
	/// </summary>
	private static void SendPaymentSuccess(string id, string currency, float price, string type)
	{
	}

	private static void SendRateUs()
	{
	}

	public static void SendLevelStart(int level, string location)
	{
	}

	/// <summary>
	/// The time is a whole number, not fractional.
	/// </summary>
	public static void SendLevelFinish(int level, int time, string location)
	{
	}
	#endregion

	#region FIREBASE

	internal static void SendUseTestReceipt()
	{
	}

	internal static void SendClickDiscord()
	{
	}

	public static void PurchaseFailed(string message)
	{
	}

	public static void InAppPurchasesInitFailed(string message)
	{
	}

	public static void SendClickOfflineX3()
	{
	}

	public static void SendOfflineAdResult(OfflineProgress.ClickAction action)
	{
	}

	public static void SendHoldManager(bool isAccepted)
	{
	}

	internal static void OddBonusFloorShown(bool isConfirmed, NextFloorType type)
	{
	}

	/// <summary>
	/// Three overloads share the "test_params" event. They differ only in which parameters they
	/// carry.
	/// </summary>
	public static void SendTestParams(string camera, string balance, string interstitial, int talkType)
	{
	}

	public static void SendTestParams(int fps)
	{
	}

	public static void SendTestParams(string skin)
	{
	}

	public static void SendAppLifetimeResume()
	{
	}

	public static void SendAppLifetimePause()
	{
	}

	public static void SendAppLifetimeQuit()
	{
	}

	public static void SendStartTapChallenge()
	{
	}

	public static void SendEndTapChallenge(bool win, float time, bool isAccepted, float tapsPerSecond, string characterName)
	{
	}

	public static void SendDoubleMoneyAppended(bool isEnabled)
	{
	}

	/// <summary>
	/// This takes the same arguments as SendGoodFPS. Only the event name separates low from good
	/// FPS, so callers pick the method by threshold.
	/// </summary>
	public static void SendLowFPS(int fps, float fpsTime, int framesCount, int lowFramesCount)
	{
	}

	public static void SendLang(string systemLanguage, string choosenLanguage)
	{
	}

	public static void SendTurnQuality(string quality)
	{
	}

	public static void SendMapButtonClick()
	{
	}

	public static void SendCharacterButtonClick()
	{
	}

	public static void SendHardCurrency(int hard)
	{
	}

	public static void SendGoodFPS(int fps, float fpsTime, int framesCount, int lowFramesCount)
	{
	}

	public static void SendScrollMode(ScrollMode mode, int count)
	{
	}

	public static void SendOpenedShop(Shop.ScrollToPlace place)
	{
	}

	public static void SendUserBoughtCoins(int index)
	{
	}

	public static void SendUserPurchaseGemsAfterToBuyPopup(int index)
	{
	}

	public static void SendUserBoughtInstantFloors(int index)
	{
	}

	public static void SendUserBoughtBooster(int index)
	{
	}

	public static void SendUserConsent(bool isAccepted)
	{
	}

	public static void SendShowConsent()
	{
	}

	public static void SendNewTask(TaskType type, int level)
	{
	}

	public static void SendTaskCompleted(TaskType type, int level)
	{
	}

	public static void SendTaskClaimed(TaskType type, int level)
	{
	}

	public static void SendShowTasksPopup()
	{
	}

	public static void SendHideTasksPopup()
	{
	}

	/// <summary>
	/// The error code is an int and is reported as given, including zero and negative values.
	/// </summary>
	public static void SendOnAdLoadFailed(string adType, string networkName, int errorCode)
	{
	}

	public static void SendCreateTournament(int levelsCount)
	{
	}

	/// <summary>
	/// The place and floors values are reported as given. No range check is made on them.
	/// </summary>
	public static void SendEndTournament(int place, int floors)
	{
	}

	public static void SendTournamentClicked(bool isEnded)
	{
	}
	#endregion
}
