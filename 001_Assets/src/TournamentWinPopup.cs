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

	private void Start() { }

	private void OnEnable() { }

	public void SetPlace(int place) { }

	public void Show(Action closed, Action<Vector2> claimButtonClick) { }

	public void Hide() { }

	private void Localize() { }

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
