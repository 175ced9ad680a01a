using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tournament popup with two pages, the player leaderboard under ratingContent and the prize list
/// under prizesContent; only one page is meant to be visible at a time.
/// </summary>
public class TournamentPopup : MonoBehaviour
{
	private void Awake() { }
	private void Start() { }
	private void OnEnable() { }
	private void OnDisable() { }

	public void Show(Action closed) { }

	public void Hide() { }

	public void UpdateRating(TournamentFeature.Player[] players) { }

	private void BottomButtonClicked() { }

	private void ShowRating() { }

	private void ShowPrizes() { }

	private void UpdateTime(string time) { }

	internal void SetOffline(bool offline) { }

	private void UpdatePrizes() { }

	private void Localize() { }

	[SerializeField] private TextMeshProUGUI placeText;
	[SerializeField] private TextMeshProUGUI usernameText;
	[SerializeField] private TextMeshProUGUI floorText;
	[SerializeField] private TextMeshProUGUI offlineText;
	[SerializeField] private Button bottomButton;
	[SerializeField] private TextMeshProUGUI stripeText;
	[SerializeField] private RectTransform ratingContent;
	[SerializeField] private RectTransform prizesContent;
	[SerializeField] private Button close;
	[SerializeField] private RectTransform popupRect;
	[SerializeField] private TextMeshProUGUI bottomButtonText;
	[SerializeField] private Image bottomButtonImage;
	/// <summary>
	/// These two sprites are the two looks of the bottom button, one for each page it switches
	/// between.
	/// </summary>
	[SerializeField] private Sprite ratingSprite;
	[SerializeField] private Sprite prizesSprite;
	[SerializeField] private TextMeshProUGUI timeToEnd;
	[SerializeField] private RectTransform checkedPlayerOutsiderBackground;
	[SerializeField] private GameObject offlineForeground;
	[SerializeField] private TextMeshProUGUI[] rewardText;
	[SerializeField] private TournamentRatingItem[] ratingItems;

	/// <summary>
	/// Index of the checked row among ratingItems; no range check is made on it here.
	/// </summary>
	private int checkedItem;
	private Action closed;
	/// <summary>
	/// Tracks which page is showing, true for the leaderboard and false for the prize list.
	/// </summary>
	private bool isRating;
}
