/*
 * Shows the player's finishing place and prize in a tournament result popup. Show stores a close
 * callback and a claim callback, then activates the object, and OnEnable fills the localized
 * texts. SetPlace picks the per-place sprites, writes the place number, reads the prize from
 * TournamentFeature and lights one place icon. Pressing claim hides the popup and passes the
 * button's position to the claim callback.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TournamentWinPopup : MonoBehaviour
{
	/// <summary>
	/// Serializable so that the placeSprites array can be filled in the Inspector.
	/// </summary>
	[Serializable]
	public class PlaceSprites
	{
		public Sprite back;
		public Sprite stripe;
		public Sprite medal;
	}

	private void Start()
	{
		// The lambda reads claimButtonClick when clicked, so the latest callback given to Show is
		// used.
		claimButton.onClick.AddListener(() =>
		{
			Hide();
			// Hide runs first, so closed fires before this callback. The Vector3 position becomes
			// a Vector2, dropping z.
			claimButtonClick?.Invoke(claimButton.transform.position);
		});
	}

	private void OnEnable()
	{
		Localize();
	}

	/// <summary>
	/// The last PlaceSprites serve every place after it.
	/// </summary>
	public void SetPlace(int place)
	{
		// With three entries, place 5 gives Math.Min 3, minus one, which is index 2.
		PlaceSprites sprites = placeSprites[Math.Min(place, placeSprites.Length) - 1];
		back.sprite = sprites.back;
		stripe.sprite = sprites.stripe;
		medal.sprite = sprites.medal;
		medalText.text = place.ToString();
		stripePlaceText.text = place.ToString();
		int[] prizes = FindObjectOfType<TournamentFeature>().prizes;
		// With prizes {100, 50, 20}, place 2 shows "+50", and place 4 leaves the text empty.
		rewardText.text = place <= prizes.Length ? "+" + prizes[place - 1] : "";
		for (int i = 0; i < rewardPlaceIcons.Length; i++)
			rewardPlaceIcons[i].SetActive(i == place - 1);
	}

	public void Show(Action closed, Action<Vector2> claimButtonClick)
	{
		this.closed = closed;
		this.claimButtonClick = claimButtonClick;
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
		closed?.Invoke();
	}

	private void Localize()
	{
		stripeNameText.text = Localization.instance["tournament"];
		claimButtonText.text = Localization.instance["claim"];
	}

	[SerializeField] private Image raysBack;
	[SerializeField] private Image raysMedal;
	[SerializeField] private Image back;
	[SerializeField] private Image stripe;
	[SerializeField] private TextMeshProUGUI stripePlaceText;
	[SerializeField] private TextMeshProUGUI stripeNameText;
	[SerializeField] private TextMeshProUGUI rewardText;
	[SerializeField] private Image medal;
	[SerializeField] private TextMeshProUGUI medalText;
	[SerializeField] private GameObject[] rewardPlaceIcons;
	/// <summary>
	/// One PlaceSprites entry per place, so the popup's look changes with the player's finishing
	/// place.
	/// </summary>
	[SerializeField] private PlaceSprites[] placeSprites;
	[SerializeField] private Button claimButton;
	[SerializeField] private TextMeshProUGUI claimButtonText;
	[SerializeField] private ParticleSystem starsParticles;

	private Action closed;
	private Action<Vector2> claimButtonClick;
	private GameObject rewardImage;
}
