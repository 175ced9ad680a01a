/*
 * Runs a tournament popup that switches between a rating list and a prize list, both filled from
 * the TournamentFeature found in the scene. Show stores a close callback, activates the object,
 * fills rows and prizes and opens on the rating view. While enabled, UpdateTime follows the
 * feature's onTime event. The bottom button flips the view on each click, with isRating as the
 * shared state.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TournamentPopup : MonoBehaviour
{
	private void Awake()
	{
		close.onClick.AddListener(Hide);
		bottomButton.onClick.AddListener(BottomButtonClicked);
	}
	private void Start() { }
	private void OnEnable()
	{
		Localize();
		// Paired with the removal in OnDisable, so each enable adds one handler and a disabled
		// popup gets no time updates.
		FindObjectOfType<TournamentFeature>().onTime += UpdateTime;
	}
	private void OnDisable()
	{
		FindObjectOfType<TournamentFeature>().onTime -= UpdateTime;
	}

	public void Show(Action closed)
	{
		// Replaced on every Show; Hide invokes whichever callback was stored last.
		this.closed = closed;
		gameObject.SetActive(true);
		TournamentFeature feature = FindObjectOfType<TournamentFeature>();
		UpdateRating(feature.Players());
		UpdatePrizes();
		ShowRating();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
		closed?.Invoke();
	}

	/// <summary>
	/// The rows show the top of the rating; the player's own row is checked there, and the stripe below shows the player's
	/// place when it is out of the rows.
	/// </summary>
	public void UpdateRating(TournamentFeature.Player[] players)
	{
		// Index of the first player flagged isPlayer; it marks the checked row and gives the place
		// shown in the stripe.
		checkedItem = Array.FindIndex(players, player => player.isPlayer);
		for (int i = 0; i < ratingItems.Length; i++)
		{
			// With 5 players and 10 rows, rows 5 to 9 are hidden and skipped.
			ratingItems[i].gameObject.SetActive(i < players.Length);
			if (i >= players.Length)
				continue;
			ratingItems[i].UpdateNumber(i + 1);
			ratingItems[i].UpdatePlayer(players[i]);
			if (i == checkedItem)
				ratingItems[i].Check();
			else
				ratingItems[i].Uncheck();
		}
		// With 10 rows and the player at index 12, no row is checked, the stripe shows and
		// placeText reads 13.
		checkedPlayerOutsiderBackground.gameObject.SetActive(checkedItem >= ratingItems.Length);
		placeText.text = (checkedItem + 1).ToString();
		usernameText.text = players[checkedItem].name;
		floorText.text = players[checkedItem].floors.ToString();
	}

	private void BottomButtonClicked()
	{
		if (isRating)
			ShowPrizes();
		else
			ShowRating();
	}

	private void ShowRating()
	{
		isRating = true;
		ratingContent.gameObject.SetActive(true);
		prizesContent.gameObject.SetActive(false);
		// The button shows the sprite and label of the view it switches to, so the rating view
		// offers prizes.
		bottomButtonImage.sprite = prizesSprite;
		bottomButtonText.text = Localization.instance["prizes"];
	}

	private void ShowPrizes()
	{
		isRating = false;
		ratingContent.gameObject.SetActive(false);
		prizesContent.gameObject.SetActive(true);
		bottomButtonImage.sprite = ratingSprite;
		bottomButtonText.text = Localization.instance["rating"];
	}

	private void UpdateTime(string time)
	{
		timeToEnd.text = time;
	}

	internal void SetOffline(bool offline)
	{
		offlineForeground.SetActive(offline);
		offlineText.gameObject.SetActive(offline);
	}

	private void UpdatePrizes()
	{
		int[] prizes = FindObjectOfType<TournamentFeature>().prizes;
		// The loop runs over rewardText's length, and each text takes the prize at the same index.
		for (int i = 0; i < rewardText.Length; i++)
			rewardText[i].text = "+" + prizes[i] + " <sprite=32>";
	}

	private void Localize()
	{
		stripeText.text = Localization.instance["tournament"];
		offlineText.text = Localization.instance["offline"];
	}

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
	[SerializeField] private Sprite ratingSprite;
	[SerializeField] private Sprite prizesSprite;
	[SerializeField] private TextMeshProUGUI timeToEnd;
	[SerializeField] private RectTransform checkedPlayerOutsiderBackground;
	[SerializeField] private GameObject offlineForeground;
	[SerializeField] private TextMeshProUGUI[] rewardText;
	[SerializeField] private TournamentRatingItem[] ratingItems;

	private int checkedItem;
	private Action closed;
	private bool isRating;
}
