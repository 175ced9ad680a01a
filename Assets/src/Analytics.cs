/*
 * Turns game occurrences into named analytics events and records crash context. Most public and
 * internal wrappers pick an event-name constant and parameter-name constants, then pass name/value
 * pairs through a SendEvent overload, or call Send directly, to the private Send. Send converts
 * each value to a Firebase Parameter and logs the event. SendAppMetrica runs the same Firebase
 * path first and then reports the same name and pairs to AppMetrica. Crash context goes to
 * Crashlytics custom keys, log lines and non-fatal exceptions. The only shared state is the flag
 * that makes Init start Firebase setup once; that setup finishes asynchronously after Init
 * returns.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using DG.Tweening;
using Firebase;
using Firebase.Analytics;
using Firebase.Crashlytics;
using System.Collections.Generic;
using System;
using Newtonsoft.Json;

/// <summary>
/// Static entry point for analytics and crash context: events go to Firebase (and AppMetrica for
/// its own events), crash context to Crashlytics. Every member is static, so no instance needs to be
/// created or kept.
/// </summary>
public class Analytics 
{
	#region EVENT STRING CONSTANTS

	/// <summary>
	/// Event names are passed unchanged as the first argument to FirebaseAnalytics.LogEvent, so
	/// editing a value changes the name the event is reported under.
	/// </summary>
	private const string EVENT_FLOOR_WAS_BUILT = "floor_was_built";
	private const string EVENT_FLOOR_WAS_UPGRADED = "floor_was_upgraded";
	private const string EVENT_NEW_TYPE_OF_FLOOR = "new_type_of_floor";
	private const string EVENT_USER_CLICKS_SPEED_BUTTON = "user_clicks_speed_button";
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
	/// These names are sent only through SendAppMetrica, so each of these events is logged to
	/// Firebase and also reported to AppMetrica.
	/// </summary>
	private const string EVENT_APPMETRICA_ADS_AVAILABLE = "video_ads_available";
	private const string EVENT_APPMETRICA_ADS_STARTED = "video_ads_started";
	private const string EVENT_APPMETRICA_ADS_WATCH = "video_ads_watch";
	private const string EVENT_APPMETRICA_PAYMENT_SUCCEED = "payment_succeed";
	private const string EVENT_APPMETRICA_RATE_US = "rate_us";

	private const string EVENT_APPMETRICA_LEVEL_START = "level_start";
	private const string EVENT_APPMETRICA_LEVEL_FINISH = "level_finish";

	/// <summary>
	/// Parameter names for the AppMetrica-bound events. SendOnAdLoadFailed also reuses the ad_type
	/// name for an event that goes only to Firebase.
	/// </summary>
	private const string PARAM_APPMETRICA_AD_TYPE = "ad_type";
	private const string PARAM_APPMETRICA_PLACEMENT = "placement";
	private const string PARAM_APPMETRICA_RESULT = "result";
	private const string PARAM_APPMETRICA_CONNECTION = "connection";
	private const string PARAM_APPMETRICA_INAPP_ID = "inapp_id";
	private const string PARAM_APPMETRICA_CURRENCY = "currency";
	private const string PARAM_APPMETRICA_PRICE = "price";
	private const string PARAM_APPMETRICA_INAPP_TYPE = "inapp_type";
	private const string PARAM_APPMETRICA_SHOW_REASON = "show_reason";
	private const string PARAM_APPMETRICA_LEVEL = "level";
	private const string PARAM_APPMETRICA_TIME = "time";
	private const string PARAM_APPMETRICA_RATE_RESULT = "rate_result";

	/// <summary>
	/// These are values, not names: the video-ads senders choose one of them for the result
	/// parameter from their boolean flags.
	/// </summary>
	private const string PARAM_APPMETRICA_VALUE_SUCCESS = "success";
	private const string PARAM_APPMETRICA_VALUE_NOT_AVAILABLE = "not_available";
	private const string PARAM_APPMETRICA_VALUE_START = "start";
	private const string PARAM_APPMETRICA_VALUE_CANCEL = "cancel";
	private const string PARAM_APPMETRICA_VALUE_WATCHED = "watched";
	private const string PARAM_APPMETRICA_VALUE_CLICKED = "clicked";
	private const string PARAM_APPMETRICA_VALUE_CANCELED = "canceled";
	private const string PARAM_APPMETRICA_VALUE_NEW_PLAYER = "new_player";

	/// <summary>
	/// Several names repeat elsewhere with the same text. PARAM_LEVEL and PARAM_APPMETRICA_LEVEL
	/// are both "level", and PARAM_TIME and PARAM_APPMETRICA_TIME are both "time", so either
	/// constant produces the same reported parameter.
	/// </summary>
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
	/// <summary>
	/// PARAM_PAUSE, PARAM_RESUME and PARAM_QUIT are used as values of the PARAM_EVENT parameter in
	/// app_lifetime, not as parameter names.
	/// </summary>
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
	private const string PARAM_CHOOSEN_LANGUAGE = "choosen_language";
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
	/// Crashlytics custom-key names. Setting a key again replaces its earlier value, so a crash
	/// report carries only the latest value of each key.
	/// </summary>
	private const string CRASHLYTICS_SEQUENCE = "sequence";
	private const string CRASHLYTICS_BLOCK = "block";
	private const string CRASHLYTICS_CURRENT_FLOOR = "current_floor";
	private const string CRASHLYTICS_CURRENT_FLOOR_NUMBER = "current_floor_number";
	private const string CRASHLYTICS_CURRENT_BONUS_FLOOR_INFO = "current_bonus_floor_info";
	private const string CRASHLYTICS_LANGUAGE = "language";
	#endregion

	#region FPS CONSTANTS
	/// <summary>
	/// Besides the FPS events, PARAM_CAMERA, PARAM_FPS and PARAM_TUTORIAL_SKIN are parameter names
	/// of the test_params event.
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
	/// Set by the first Init, so Firebase is set up once.
	/// </summary>
	private static bool isFbInitCalled = false;

	#region INITIALIZATION
	/// <summary>
	/// Sets up Firebase once; later calls do nothing.
	/// </summary>
	public static void Init()
	{
		// The flag is set before the asynchronous dependency check starts. A second Init while the
		// check is still pending returns here too, and a check that failed is not retried by later
		// Init calls.
		if (isFbInitCalled) return;
		isFbInitCalled = true;
		TryToCreateFb();
	}

	/// <summary>
	/// Only sends app_lifetime with event=resume. It does not call Init or touch the Firebase setup
	/// state.
	/// </summary>
	public static void Resume()
	{
		SendAppLifetimeResume();
	}

	/// <summary>
	/// Init returns as soon as this method reaches the await. Everything after the dependency check
	/// runs later, when the check completes.
	/// </summary>
	private static async void TryToCreateFb()
	{
		DependencyStatus status = await FirebaseApp.CheckAndFixDependenciesAsync();
		// Setup continues only when the status is Available. Any other status is logged as an
		// error, and neither the initialize event nor the remote-config test params are sent from
		// here.
		if (status == DependencyStatus.Available) FbIsInit();
		else Debug.LogError("Firebase: " + status);
	}

	/// <summary>
	/// Logs the initialize event first, then starts remote-config activation. The test_params event
	/// can therefore only follow initialize.
	/// </summary>
	private static void FbIsInit()
	{
		Initialization();
		// The four remote-config values are read inside the callback, at the time
		// ActivateAndLoadValues invokes it. The three types are sent as their enum names and the
		// talk value as an integer.
		RemoteConfig.ActivateAndLoadValues(() => SendTestParams(RemoteConfig.GetCameraType().ToString(), RemoteConfig.GetBalanceType().ToString(),
			RemoteConfig.GetInterstitialType().ToString(), RemoteConfig.GetDoubleMoneyTalk()));
	}
	#endregion

	#region SENDERS
	/// <summary>
	/// The overloads only fix argument types at compile time and forward to Send, which boxes every
	/// value into one object array. The actual Firebase parameter type is then chosen at runtime
	/// from each boxed value.
	/// </summary>
	public static void SendEvent(string e)
	{
		Send(e);
	}

	/// <summary>
	/// The value's runtime type decides its Firebase type in Send. A float volume becomes a double
	/// parameter, while a bool becomes the text "True" or "False".
	/// </summary>
	public static void SendEvent(string e, string paramName, object paramValue)
	{
		Send(e, paramName, paramValue);
	}

	/// <summary>
	/// Only the int values become numeric parameters. The string values, and bool values in the
	/// other overloads, are sent as text.
	/// </summary>
	public static void SendEvent(string e, string firstParam, int firstValue, string secondParam, string secondValue)
	{
		Send(e, firstParam, firstValue, secondParam, secondValue);
	}

	public static void SendEvent(string e, string firstParam, int firstValue, string secondParam, int secondValue)
	{
		Send(e, firstParam, firstValue, secondParam, secondValue);
	}

	public static void SendEvent(string e, string firstParam, bool firstValue, string secondParam, bool secondValue)
	{
		Send(e, firstParam, firstValue, secondParam, secondValue);
	}

	public static void SendEvent(string e, string firstParam, bool firstValue, string secondParam, string secondValue)
	{
		Send(e, firstParam, firstValue, secondParam, secondValue);
	}

	public static void SendEvent(string e, string firstParam, string firstValue, string secondParam, string secondValue)
	{
		Send(e, firstParam, firstValue, secondParam, secondValue);
	}

	/// <summary>
	/// Used by the shorter BonusShown: one string, two bools and two ints, as five name/value
	/// pairs.
	/// </summary>
	public static void SendEvent(string e, string firstParam, string firstValue, string secondParam, bool secondValue, string thirdParam, bool thirdValue,
		string fourthParam, int fourthValue, string fifthParam, int fifthValue)
	{
		Send(e, firstParam, firstValue, secondParam, secondValue, thirdParam, thirdValue, fourthParam, fourthValue, fifthParam, fifthValue);
	}

	/// <summary>
	/// Used by the longer BonusShown, which adds the skipped and first_time flags as a sixth and
	/// seventh pair.
	/// </summary>
	public static void SendEvent(string e, string firstParam, string firstValue, string secondParam, bool secondValue, string thirdParam, bool thirdValue,
		string fourthParam, int fourthValue, string fifthParam, int fifthValue, string sixthParam, bool sixthValue, string seventhParam, bool seventhValue)
	{
		Send(e, firstParam, firstValue, secondParam, secondValue, thirdParam, thirdValue, fourthParam, fourthValue, fifthParam, fifthValue,
			sixthParam, sixthValue, seventhParam, seventhValue);
	}

	public static void SendEvent(string e, string firstParam, string firstValue, string secondParam, string secondValue, string thirdParam, string thirdValue, string fourthParam, int fourthValue)
	{
		Send(e, firstParam, firstValue, secondParam, secondValue, thirdParam, thirdValue, fourthParam, fourthValue);
	}

	public static void SendEvent(string e, string firstParam, bool firstValue, string secondParam, int secondValue, string thirdParam, string thirdValue)
	{
		Send(e, firstParam, firstValue, secondParam, secondValue, thirdParam, thirdValue);
	}

	public static void SendEvent(string e, string firstParam, bool firstValue, string secondParam, int secondValue, string thirdParam, int thirdValue)
	{
		Send(e, firstParam, firstValue, secondParam, secondValue, thirdParam, thirdValue);
	}

	public static void SendEvent(string e, string firstParam, int firstValue, string secondParam, int secondValue, string thirdParam, string thirdValue)
	{
		Send(e, firstParam, firstValue, secondParam, secondValue, thirdParam, thirdValue);
	}

	public static void SendEvent(string e, string firstParam, string firstValue, string secondParam, string secondValue, string thirdParam, int thirdValue)
	{
		Send(e, firstParam, firstValue, secondParam, secondValue, thirdParam, thirdValue);
	}

	/// <summary>
	/// Used by SendEndTapChallenge. The two floats arrive as double parameters, and the bools and
	/// the character name arrive as text.
	/// </summary>
	public static void SendEvent(string e, string firstParam, bool firstValue, string secondParam, float secondValue, string thirdParam, bool thirdValue,
		string fourthParam, float fourthValue, string fifthParam, string fifthValue)
	{
		Send(e, firstParam, firstValue, secondParam, secondValue, thirdParam, thirdValue, fourthParam, fourthValue, fifthParam, fifthValue);
	}

	/// <summary>
	/// Used by SendLowFPS and SendGoodFPS. Every value is numeric: the ints become 64-bit integers
	/// and the float time becomes a double.
	/// </summary>
	public static void SendEvent(string e, string firstParam, int firstValue, string secondParam, float secondValue, string thirdParam, int thirdValue,
		string fourthParam, int fourthValue)
	{
		Send(e, firstParam, firstValue, secondParam, secondValue, thirdParam, thirdValue, fourthParam, fourthValue);
	}

	/// <summary>
	/// Sets a custom key rather than logging an analytics event. Each call overwrites whatever the
	/// key held before.
	/// </summary>
	private static void SendCrashlyticsEvent(string name, string value)
	{
		Crashlytics.SetCustomKey(name, value);
	}

	/// <summary>
	/// Logs floor_was_built to Firebase only. The AppMetrica level_finish event is sent separately
	/// by SendLevelFinish.
	/// </summary>
	internal static void EndOfTheLevel(int level, string location)
	{
		SendEvent(EVENT_FLOOR_WAS_BUILT, PARAM_LEVEL, level, PARAM_LOCATION, location);
	}

	/// <summary>
	/// The source enum is sent as its member name, so renaming an enum member changes the reported
	/// value.
	/// </summary>
	internal static void UpgradeFloorType(int index, Enums.UpgradeSource source)
	{
		SendEvent(EVENT_FLOOR_WAS_UPGRADED, PARAM_FLOOR_TYPE, index, PARAM_SOURCE, source.ToString());
	}

	internal static void FirstOpen(int index)
	{
		SendEvent(EVENT_NEW_TYPE_OF_FLOOR, PARAM_FLOOR_TYPE, index);
	}

	internal static void PressSpeedButton()
	{
		SendEvent(EVENT_USER_CLICKS_SPEED_BUTTON);
	}

	/// <summary>
	/// isFree picks the event name and isConfirmed becomes the parameter. For example, isFree=false
	/// with isConfirmed=true logs user_accepted_speed_button with is_accepted="True".
	/// </summary>
	internal static void SpeedShown(bool isConfirmed, bool isFree)
	{
		SendEvent(isFree ? EVENT_FREE_SPEED_BUTTON : EVENT_ACCEPTED_SPEED_BUTTON, PARAM_ACCEPTION, isConfirmed);
	}

	/// <summary>
	/// isFree picks free_chest over bonus_floor. The floor name goes under "floor" and levelsCount
	/// is reported as floors_count.
	/// </summary>
	internal static void BonusShown(string floor, bool isConfirmed, bool isFree, bool isSpeed, int level, int levelsCount)
	{
		SendEvent(isFree ? EVENT_FREE_CHEST : EVENT_BONUS_FLOOR, PARAM_BONUS_FLOOR, floor, PARAM_ACCEPTION, isConfirmed, PARAM_IS_SPEED, isSpeed, PARAM_LEVEL, level, PARAM_FLOORS_COUNT, levelsCount);
	}

	/// <summary>
	/// Same event choice and pairs as the shorter overload, with the two extra flags sent as text.
	/// </summary>
	internal static void BonusShown(string floor, bool isConfirmed, bool isFree, bool isSpeed, int level, int levelsCount, bool skipped, bool firstTime)
	{
		SendEvent(isFree ? EVENT_FREE_CHEST : EVENT_BONUS_FLOOR, PARAM_BONUS_FLOOR, floor, PARAM_ACCEPTION, isConfirmed, PARAM_IS_SPEED, isSpeed, PARAM_LEVEL, level, PARAM_FLOORS_COUNT, levelsCount,
			PARAM_SKIPPED, skipped, PARAM_FIRST_TIME, firstTime);
	}

	internal static void TutorialStart(int step)
	{
		SendEvent(EVENT_TUTORIAL_STEP_STARTED, PARAM_TUTORIAL_STEP, step);
	}

	internal static void TutorialStep(int step)
	{
		SendEvent(EVENT_TUTORIAL_STEP_COMPLETED, PARAM_TUTORIAL_STEP, step);
	}

	internal static void AddToQueue(int index, Enums.AddToQueueSource source)
	{
		SendEvent(EVENT_ADD_TO_QUEUE, PARAM_FLOOR_TYPE, index, PARAM_SOURCE, source.ToString());
	}

	internal static void OpenBuildMenu(int level)
	{
		SendEvent(EVENT_OPEN_BUILD_MENU, PARAM_LEVEL, level);
	}

	internal static void OpenUpgradesMenu(int level)
	{
		SendEvent(EVENT_OPEN_UPGRADE_MENU, PARAM_LEVEL, level);
	}

	/// <summary>
	/// Called from FbIsInit once the dependency check reports Available, before remote config is
	/// activated.
	/// </summary>
	internal static void Initialization()
	{
		SendEvent(EVENT_INITIALIZE);
	}

	internal static void BonusChestFalled()
	{
		SendEvent(EVENT_BONUS_CHEST_FALLED);
	}

	internal static void BonusNpcFalled()
	{
		SendEvent(EVENT_BONUS_NPC_FALLED);
	}

	internal static void BonusNpcClicked()
	{
		SendEvent(EVENT_BONUS_NPC_CLICKED);
	}

	internal static void BonusChestClicked()
	{
		SendEvent(EVENT_BONUS_CHEST_CLICKED);
	}

	/// <summary>
	/// Goes through the single-object overload, so the float volume is logged as a double.
	/// </summary>
	internal static void SendSystemVolume(float volume)
	{
		SendEvent(EVENT_SYSTEM_VOLUME, PARAM_VOLUME, volume);
	}

	internal static void OpenedFromNotification(string identifier)
	{
		SendEvent(EVENT_OPENED_FROM_NOTIFICATION, PARAM_NOTIFICATION_ID, identifier);
	}

	/// <summary>
	/// free picks free_drone over user_accepted_drone. Both flags are sent as text.
	/// </summary>
	internal static void DroneShown(bool isConfirmed, bool free, bool isSpeed)
	{
		SendEvent(free ? EVENT_FREE_DRONE : EVENT_ACCEPTED_DRONE, PARAM_ACCEPTION, isConfirmed, PARAM_IS_SPEED, isSpeed);
	}

	/// <summary>
	/// Stores the sequence and index joined by a colon under one key. For example, "intro" with
	/// index 3 becomes "intro:3".
	/// </summary>
	internal static void SendCurrentSequence(string sequence, int index)
	{
		SendCrashlyticsEvent(CRASHLYTICS_SEQUENCE, sequence + ":" + index);
	}

	internal static void SendCurrentBlock(string block)
	{
		SendCrashlyticsEvent(CRASHLYTICS_BLOCK, block);
	}

	internal static void SendCurrentFloor(string floor)
	{
		SendCrashlyticsEvent(CRASHLYTICS_CURRENT_FLOOR, floor);
	}

	internal static void SendCurrentFloorNumber(string number)
	{
		SendCrashlyticsEvent(CRASHLYTICS_CURRENT_FLOOR_NUMBER, number);
	}

	internal static void SendCurrentBonusFloorInfo(string info)
	{
		SendCrashlyticsEvent(CRASHLYTICS_CURRENT_BONUS_FLOOR_INFO, info);
	}

	internal static void SendCurrentLanguage(string lang)
	{
		SendCrashlyticsEvent(CRASHLYTICS_LANGUAGE, lang);
	}

	/// <summary>
	/// Records the exception as a non-fatal Crashlytics report.
	/// </summary>
	internal static void SendCrash(Exception e)
	{
		Crashlytics.LogException(e);
	}

	private static void InitCrashlyticsHandler()
	{
	}

	/// <summary>
	/// Only non-Log types are forwarded, as the type, the message and the stack trace on separate
	/// lines. For example, a warning "x" becomes "Warning: x" followed by the trace.
	/// </summary>
	private static void LogHandler(string condition, string stackTrace, LogType type)
	{
		if (type != LogType.Log) LogCrashlytics(type + ": " + condition + "\n" + stackTrace);
	}

	public static void LogCrashlytics(string message)
	{
		Crashlytics.Log(message);
	}

	/// <summary>
	/// The log line is written first, so it is recorded before the exception is reported. A null
	/// byte array makes Convert.ToBase64String throw, in which case no exception is reported.
	/// </summary>
	public static void SendCrash(byte[] bytes, string point, string exception)
	{
		LogCrashlytics(point + ": " + Convert.ToBase64String(bytes));
		SendCrash(new Exception(exception));
	}

	/// <summary>
	/// Produces two Firebase events, rate_app and rate_us, because SendRateUs goes through
	/// SendAppMetrica. It also reports rate_us to AppMetrica.
	/// </summary>
	internal static void SendRateApp()
	{
		SendEvent(EVENT_RATE_APP);
		SendRateUs();
	}

	/// <summary>
	/// Same as the overload without stars, except that the star count is added to rate_app under
	/// number.
	/// </summary>
	internal static void SendRateApp(int stars)
	{
		SendEvent(EVENT_RATE_APP, PARAM_NUMBER, stars);
		SendRateUs();
	}

	/// <summary>
	/// Shares policy_clicked with PolicyLongClicked. Only the is_long_click value, "False" here,
	/// tells the two apart.
	/// </summary>
	internal static void PolicyClicked()
	{
		SendEvent(EVENT_POLICY_CLICKED, PARAM_IS_LONG_CLICK, false);
	}

	internal static void PolicyLongClicked()
	{
		SendEvent(EVENT_POLICY_CLICKED, PARAM_IS_LONG_CLICK, true);
	}

	/// <summary>
	/// Methods for send In-App purchases data
	/// </summary>
	public static void InAppPurchase(Product product)
	{
		// The store's decimal price is narrowed to float here, so 4.99 becomes the nearest float
		// before Send widens it to double. The product type is sent as its enum name.
		SendPaymentSuccess(product.definition.id, product.metadata.isoCurrencyCode, (float)product.metadata.localizedPrice, product.definition.type.ToString());
	}

	public static void NotValidInAppPurchase(string message)
	{
		SendEvent(EVENT_NOT_VALID_RECEIPT, PARAM_MESSAGE, message);
	}
	#endregion

	#region FIREBASE APP METRICA

	/// <summary>
	/// isLoaded picks success or not_available. The placement is sent as its enum member name.
	/// </summary>
	public static void SendVideoAdsAvailable(string type, AdPlacement placement, bool isLoaded)
	{
		SendAppMetrica(EVENT_APPMETRICA_ADS_AVAILABLE, PARAM_APPMETRICA_AD_TYPE, type, PARAM_APPMETRICA_PLACEMENT, placement.ToString(),
			PARAM_APPMETRICA_RESULT, isLoaded ? PARAM_APPMETRICA_VALUE_SUCCESS : PARAM_APPMETRICA_VALUE_NOT_AVAILABLE);
	}

	public static void SendVideoAdsStarted(string type, AdPlacement placement, bool isStarted)
	{
		SendAppMetrica(EVENT_APPMETRICA_ADS_STARTED, PARAM_APPMETRICA_AD_TYPE, type, PARAM_APPMETRICA_PLACEMENT, placement.ToString(),
			PARAM_APPMETRICA_RESULT, isStarted ? PARAM_APPMETRICA_VALUE_START : PARAM_APPMETRICA_VALUE_CANCEL);
	}

	/// <summary>
	/// isFinished takes precedence over isClicked. Finished gives watched whatever the click flag,
	/// not finished but clicked gives clicked, and neither gives canceled.
	/// </summary>
	public static void SendVideoAdsWatch(string type, AdPlacement placement, bool isFinished, bool isClicked)
	{
		SendAppMetrica(EVENT_APPMETRICA_ADS_WATCH, PARAM_APPMETRICA_AD_TYPE, type, PARAM_APPMETRICA_PLACEMENT, placement.ToString(),
			PARAM_APPMETRICA_RESULT, isFinished ? PARAM_APPMETRICA_VALUE_WATCHED : isClicked ? PARAM_APPMETRICA_VALUE_CLICKED : PARAM_APPMETRICA_VALUE_CANCELED);
	}

	/// <summary>
	/// Reaches both Firebase and AppMetrica. In the Firebase copy the price becomes a double, while
	/// AppMetrica receives the boxed float as is.
	/// </summary>
	private static void SendPaymentSuccess(string id, string currency, float price, string type)
	{
		SendAppMetrica(EVENT_APPMETRICA_PAYMENT_SUCCEED, PARAM_APPMETRICA_INAPP_ID, id, PARAM_APPMETRICA_CURRENCY, currency, PARAM_APPMETRICA_PRICE, price,
			PARAM_APPMETRICA_INAPP_TYPE, type);
	}

	private static void SendRateUs()
	{
		SendAppMetrica(EVENT_APPMETRICA_RATE_US);
	}

	/// <summary>
	/// The level is sent under "level" and the location under PARAM_LOCATION, to both Firebase and
	/// AppMetrica.
	/// </summary>
	public static void SendLevelStart(int level, string location)
	{
		SendAppMetrica(EVENT_APPMETRICA_LEVEL_START, PARAM_APPMETRICA_LEVEL, level, PARAM_LOCATION, location);
	}

	/// <summary>
	/// The int time becomes a 64-bit integer parameter in the Firebase copy.
	/// </summary>
	public static void SendLevelFinish(int level, int time, string location)
	{
		SendAppMetrica(EVENT_APPMETRICA_LEVEL_FINISH, PARAM_APPMETRICA_LEVEL, level, PARAM_APPMETRICA_TIME, time, PARAM_LOCATION, location);
	}
	#endregion

	#region FIREBASE

	internal static void SendUseTestReceipt()
	{
		SendEvent(EVENT_SANDBOX_RECEIPT);
	}

	internal static void SendClickDiscord()
	{
		SendEvent(EVENT_DISCORD);
	}

	public static void PurchaseFailed(string message)
	{
		SendEvent(EVENT_PURCHASE_FAILED, PARAM_MESSAGE, message);
	}

	public static void InAppPurchasesInitFailed(string message)
	{
		SendEvent(EVENT_IN_APP_PURCHASES_FAILED, PARAM_MESSAGE, message);
	}

	public static void SendClickOfflineX3()
	{
		SendEvent(EVENT_OFFLINE_CLICK_WATCH_AD);
	}

	/// <summary>
	/// The click action enum is sent as its member name under action.
	/// </summary>
	public static void SendOfflineAdResult(OfflineProgress.ClickAction action)
	{
		SendEvent(EVENT_OFFLINE_AD_WATCH, PARAM_ACTION, action.ToString());
	}

	public static void SendHoldManager(bool isAccepted)
	{
		SendEvent(EVENT_HOLD_MANAGER, PARAM_ACCEPTION, isAccepted);
	}

	/// <summary>
	/// The floor type enum is sent as its member name under floor, and the confirmation as text.
	/// </summary>
	internal static void OddBonusFloorShown(bool isConfirmed, NextFloorType type)
	{
		SendEvent(EVENT_ODD_SHOWN, PARAM_ACCEPTION, isConfirmed, PARAM_BONUS_FLOOR, type.ToString());
	}

	/// <summary>
	/// test_params is also sent by the fps and skin overloads below, so one event name carries
	/// different parameter sets depending on the caller.
	/// </summary>
	public static void SendTestParams(string camera, string balance, string interstitial, int talkType)
	{
		SendEvent(EVENT_TEST_PARAMS, PARAM_CAMERA, camera, PARAM_BALANCE, balance, PARAM_INTERSTITIAL, interstitial, PARAM_TALK_TYPE, talkType);
	}

	public static void SendTestParams(int fps)
	{
		SendEvent(EVENT_TEST_PARAMS, PARAM_FPS, fps);
	}

	public static void SendTestParams(string skin)
	{
		SendEvent(EVENT_TEST_PARAMS, PARAM_TUTORIAL_SKIN, skin);
	}

	/// <summary>
	/// The three lifetime senders share app_lifetime and differ only in the value of the event
	/// parameter.
	/// </summary>
	public static void SendAppLifetimeResume()
	{
		SendEvent(EVENT_APP_LIFETIME, PARAM_EVENT, PARAM_RESUME);
	}

	public static void SendAppLifetimePause()
	{
		SendEvent(EVENT_APP_LIFETIME, PARAM_EVENT, PARAM_PAUSE);
	}

	public static void SendAppLifetimeQuit()
	{
		SendEvent(EVENT_APP_LIFETIME, PARAM_EVENT, PARAM_QUIT);
	}

	public static void SendStartTapChallenge()
	{
		SendEvent(EVENT_START_TAP_CHALLENGE);
	}

	/// <summary>
	/// Five pairs through the mixed overload. win and isAccepted arrive as text, and time and
	/// tapsPerSecond as doubles.
	/// </summary>
	public static void SendEndTapChallenge(bool win, float time, bool isAccepted, float tapsPerSecond, string characterName)
	{
		SendEvent(EVENT_END_TAP_CHALLENGE, PARAM_WIN, win, PARAM_TIME, time, PARAM_ACCEPTION, isAccepted, PARAM_TAPS_PER_SECOND, tapsPerSecond, PARAM_CHARACTER, characterName);
	}

	public static void SendDoubleMoneyAppended(bool isEnabled)
	{
		SendEvent(EVENT_DOUBLE_MONEY, PARAM_APPENDED, isEnabled);
	}

	/// <summary>
	/// SendGoodFPS sends exactly the same parameters under good_fps, so only the event name
	/// separates the two cases.
	/// </summary>
	public static void SendLowFPS(int fps, float fpsTime, int framesCount, int lowFramesCount)
	{
		SendEvent(EVENT_LOW_FPS, PARAM_FPS, fps, PARAM_FPS_TIME, fpsTime, PARAM_FRAMES, framesCount, PARAM_LOW_FRAMES, lowFramesCount);
	}

	public static void SendLang(string systemLanguage, string choosenLanguage)
	{
		SendEvent(EVENT_LANGUAGE, PARAM_SYSTEM_LANGUAGE, systemLanguage, PARAM_CHOOSEN_LANGUAGE, choosenLanguage);
	}

	public static void SendTurnQuality(string quality)
	{
		SendEvent(EVENT_QUALITY, PARAM_QUALITY, quality);
	}

	public static void SendMapButtonClick()
	{
		SendEvent(EVENT_MAP_BUTTON);
	}

	public static void SendCharacterButtonClick()
	{
		SendEvent(EVENT_CHARACTER_BUTTON);
	}

	public static void SendHardCurrency(int hard)
	{
		SendEvent(EVENT_HARD_CURRENCY, PARAM_NUMBER, hard);
	}

	public static void SendGoodFPS(int fps, float fpsTime, int framesCount, int lowFramesCount)
	{
		SendEvent(EVENT_GOOD_FPS, PARAM_FPS, fps, PARAM_FPS_TIME, fpsTime, PARAM_FRAMES, framesCount, PARAM_LOW_FRAMES, lowFramesCount);
	}

	/// <summary>
	/// Calls Send directly because no SendEvent overload takes a string pair followed by an int
	/// pair. The result is the same as going through SendEvent.
	/// </summary>
	public static void SendScrollMode(ScrollMode mode, int count)
	{
		Send(EVENT_SCROLL_MODE, PARAM_ACTION, mode.ToString(), PARAM_FLOORS_COUNT, count);
	}

	public static void SendOpenedShop(Shop.ScrollToPlace place)
	{
		SendEvent(EVENT_SHOP_OPENED, PARAM_PLACE, place.ToString());
	}

	public static void SendUserBoughtCoins(int index)
	{
		SendEvent(EVENT_BOUGHT_INSTANT_COINS, PARAM_PACK_INDEX, index);
	}

	public static void SendUserPurchaseGemsAfterToBuyPopup(int index)
	{
		SendEvent(EVENT_PURCHASE_GEMS_AFTER_POPUP, PARAM_PACK_INDEX, index);
	}

	public static void SendUserBoughtInstantFloors(int index)
	{
		SendEvent(EVENT_BOUGHT_INSTANT_FLOORS, PARAM_PACK_INDEX, index);
	}

	public static void SendUserBoughtBooster(int index)
	{
		SendEvent(EVENT_BOUGHT_BOOSTER, PARAM_PACK_INDEX, index);
	}

	public static void SendUserConsent(bool isAccepted)
	{
		SendEvent(EVENT_USER_CONSENT, PARAM_ACCEPTION, isAccepted);
	}

	public static void SendShowConsent()
	{
		SendEvent(EVENT_SHOW_CONSENT);
	}

	/// <summary>
	/// The task senders call Send directly for the same reason. The task type goes as its enum name
	/// and the level as an integer.
	/// </summary>
	public static void SendNewTask(TaskType type, int level)
	{
		Send(EVENT_NEW_TASK, PARAM_TASK_TYPE, type.ToString(), PARAM_LEVEL, level);
	}

	public static void SendTaskCompleted(TaskType type, int level)
	{
		Send(EVENT_TASK_COMPLETED, PARAM_TASK_TYPE, type.ToString(), PARAM_LEVEL, level);
	}

	public static void SendTaskClaimed(TaskType type, int level)
	{
		Send(EVENT_TASK_CLAIMED, PARAM_TASK_TYPE, type.ToString(), PARAM_LEVEL, level);
	}

	public static void SendShowTasksPopup()
	{
		SendEvent(EVENT_SHOW_TASK);
	}

	public static void SendHideTasksPopup()
	{
		SendEvent(EVENT_HIDE_TASK);
	}

	/// <summary>
	/// Although it uses the AppMetrica ad_type name, this event goes only to Firebase.
	/// </summary>
	public static void SendOnAdLoadFailed(string adType, string networkName, int errorCode)
	{
		SendEvent(EVENT_AD_LOAD_FAILED, PARAM_APPMETRICA_AD_TYPE, adType, PARAM_NETWORK_NAME, networkName, PARAM_ERROR_CODE, errorCode);
	}

	public static void SendCreateTournament(int levelsCount)
	{
		SendEvent(EVENT_CREATE_TOURNAMENT, PARAM_FLOORS_COUNT, levelsCount);
	}

	/// <summary>
	/// place is an integer here, while shop_opened sends a parameter with the same name as text.
	/// </summary>
	public static void SendEndTournament(int place, int floors)
	{
		SendEvent(EVENT_END_TOURNAMENT, PARAM_PLACE, place, PARAM_FLOORS_BUILT, floors);
	}

	public static void SendTournamentClicked(bool isEnded)
	{
		SendEvent(EVENT_TOURNAMENT_CLICKED, PARAM_IS_ENDED, isEnded);
	}
	#endregion

	/// <summary>
	/// Logs the event with its name/value pairs: whole numbers as integers, fractions as doubles,
	/// anything else as text.
	/// </summary>
	private static void Send(string e, params object[] pairs)
	{
		// Integer division drops a trailing unpaired element. For example, five items give two
		// parameters, and an empty array logs the event with no parameters.
		Parameter[] parameters = new Parameter[pairs.Length / 2];
		for (int i = 0; i < parameters.Length; i++)
		{
			// Every even position must hold a string; any other type makes this cast throw.
			string name = (string)pairs[2 * i];
			object value = pairs[2 * i + 1];
			// int and long become 64-bit integers, and float and double become doubles. Any other
			// value, including bools and other numeric types, is sent as its ToString text, and
			// null becomes the text "null".
			parameters[i] = value is int || value is long ? new Parameter(name, Convert.ToInt64(value))
				: value is float || value is double ? new Parameter(name, Convert.ToDouble(value))
				: new Parameter(name, value?.ToString() ?? "null");
		}
		FirebaseAnalytics.LogEvent(e, parameters);
	}

	/// <summary>
	/// Sends to Firebase through Send first, then builds a dictionary of the same pairs for
	/// AppMetrica.
	/// </summary>
	private static void SendAppMetrica(string e, params object[] pairs)
	{
		Send(e, pairs);
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		// The i + 1 < Length test skips a trailing unpaired element, and the indexer keeps the
		// last value if a name repeats. Values are stored without the type conversion that Send
		// applies.
		for (int i = 0; i + 1 < pairs.Length; i += 2)
			parameters[(string)pairs[i]] = pairs[i + 1];
		AppMetrica.Instance.ReportEvent(e, parameters);
	}
}
