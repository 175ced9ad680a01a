using System;
using UnityEngine;

/// <summary>
/// Vertical stack of side buttons; when one hides, the buttons below move up to close the gap.
/// </summary>
public class SideButtons : MonoBehaviour
{
	public static SideButtons Instance;
	private int count;
	private float[] positions;
	private SideButton[] buttons;
	private float stepY;
	private float posX;
	/// <summary>
	/// Flag set when the stack needs rebuilding; it is handled once per frame in LateUpdate.
	/// </summary>
	private bool isNeedTighten = false; // перестроить
	[SerializeField] private SpeedButton speedButton;
	[SerializeField] private GameObject permanentX2;
	[SerializeField] private HoldManagerButton holdManagerButton;
	[SerializeField] private DoubleSpeedTimer doubleSpeedTimer;
	[SerializeField] private DoubleMoneyPopup doubleMoneyPopup;

	private void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Lays out the stack, joins the buttons to their boosts (the double money button comes back when its run ends), takes back a
	/// double money timer from the save and starts the promo timers.
	/// </summary>
	private void Start()
	{
		Create();
		GameRoot root = GameRoot.Instance;
		speedButton.Init(root.speed.OnClick);
		holdManagerButton.Init(root.hold.OnClick);
		permanentX2.GetComponent<DoubleMoneyButton>().Init(() => doubleMoneyPopup.Show(null));
		root.doubleMoney.OnTime += (progress, time) => { if (progress == 0f) permanentX2.GetComponent<DoubleMoneyButton>().Show(); };
		speedButton.Hide();
		holdManagerButton.Hide();
		doubleSpeedTimer.Hide();
		root.doubleSpeed.RunAfterDelay(0, () =>
		{
			doubleSpeedTimer.Hide();
			SpeedLight(false);
		});
		FeatureTimeSerializable saved = GameController.Instance.settings.doubleMoney;
		if (saved != null)
		{
			root.doubleMoney.serializable = saved;
			saved.OnUpdateHandler += root.doubleMoney.Update;
		}
		root.speed.ShowFirstTime();
		root.hold.ShowFirstTime();
		root.hold.UnPause();
	}

	/// <summary>
	/// The promo of a timed boost: its side button slides in.
	/// </summary>
	internal void ShowStickPromo(string title, string text, string style, TimeFeature feature)
	{
		if (feature == GameRoot.Instance.speed)
			speedButton.Show();
		else
			holdManagerButton.Show();
	}

	/// <summary>
	/// The boost is given for a rewarded ad watched to its end; its button then counts the boost's time down.
	/// </summary>
	internal void ShowRewardedCustomPromo(string title, string text, string buttonText, Action declined, Action reward, TimeFeature feature)
	{
		bool speed = feature == GameRoot.Instance.speed;
		if (speed)
			Analytics.PressSpeedButton();
		Ad.PlayReward(speed ? AdPlacement.SPEED_X4 : AdPlacement.HOLD_MANAGER, watched =>
		{
			if (speed)
				Analytics.SpeedShown(watched, false);
			else
				Analytics.SendHoldManager(watched);
			if (!watched)
			{
				declined?.Invoke();
				return;
			}
			reward();
			if (speed)
				SpeedOn(feature);
			else
				holdManagerButton.DisableAndSetTimer(feature.Left);
		});
	}

	/// <summary>
	/// The speed boost runs, for its ad or a booster: its button counts down, and the tower builds at double speed as long, with
	/// its timer, light and music.
	/// </summary>
	internal void SpeedOn(TimeFeature feature)
	{
		speedButton.Show();
		speedButton.DisableAndSetTimer(feature.Left);
		GameRoot.Instance.doubleSpeed.AppendTime(Mathf.CeilToInt(feature.Left - GameRoot.Instance.doubleSpeed.Time));
		doubleSpeedTimer.Show();
		SpeedLight(true);
	}

	/// <summary>
	/// The light and the music follow the speed boost.
	/// </summary>
	private void SpeedLight(bool on)
	{
		LightController light = Controller.light;
		AmbientMusic music = Controller.ambient;
		if (on)
		{
			light.SpeedOn();
			music?.SpeedOn();
		}
		else
		{
			light.SpeedOff();
			music?.SpeedOff();
		}
	}

	/// <summary>
	/// Double money starts, or goes back to its full time, for a rewarded ad.
	/// </summary>
	internal void ActivateDoubleMoney()
	{
		Ad.PlayReward(AdPlacement.DOUBLE_MONEY, watched =>
		{
			if (!watched)
				return;
			Analytics.SendDoubleMoneyAppended(GameController.Instance.settings.doubleMoney != null);
			GameRoot.Instance.doubleMoney.Activate();
			Local.SaveSettings(GameController.Instance);
		});
	}

	/// <summary>
	/// While the app is in the background the speed boost and its countdown stand still; the hold boost saves what is left.
	/// </summary>
	private void OnApplicationPause(bool pause)
	{
		GameRoot root = GameRoot.Instance;
		if (pause)
		{
			root.speed.Pause();
			root.doubleSpeed.Pause();
			speedButton.PauseTimer();
			root.hold.Pause();
			Local.SaveSettings(GameController.Instance);
		}
		else
		{
			root.speed.UnPause();
			root.doubleSpeed.UnPause();
			speedButton.ResumeTimer();
			root.hold.UnPause();
		}
	}

	/// <summary>
	/// The slots are the buttons' places in the prefab, one step apart from the top.
	/// </summary>
	private void Create()
	{
		buttons = GetComponentsInChildren<SideButton>(true);
		stepY = buttons[0].transform.position.y - buttons[1].transform.position.y;
		posX = buttons[0].transform.position.x;
		positions = new float[buttons.Length];
		for (int i = 0; i < buttons.Length; i++)
		{
			positions[i] = buttons[0].transform.position.y - stepY * i;
			buttons[i].OnVisible += OnVisible;
			if (buttons[i].gameObject.activeSelf)
				count++;
		}
		isNeedTighten = true;
	}

	private void OnVisible(SideButton button, bool visible)
	{
		if (visible)
			Push(button);
		else
			Pop(button);
	}

	private void Push(SideButton button)
	{
		count++;
		isNeedTighten = true;
	}

	private void Pop(SideButton button)
	{
		count--;
		isNeedTighten = true;
	}

	private void LateUpdate()
	{
		// Rebuilds only when flagged, so frames with no show or hide change cost nothing.
		if (!isNeedTighten)
			return;

		Tighten();
	}

	/// <summary>
	/// The shown buttons take the top slots in their order, so a hidden one leaves no gap.
	/// </summary>
	private void Tighten()
	{
		isNeedTighten = false;
		int slot = 0;
		foreach (SideButton button in buttons)
			if (button.gameObject.activeSelf && slot < count)
				button.EnsureY(positions[slot++]);
	}
}
