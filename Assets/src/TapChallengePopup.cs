/*
 * Shows the win or lose result of a tap challenge and routes the player's choice to callbacks.
 * Show stores the top, bottom and closed callbacks, activates the popup, fills the localized texts
 * according to win, and restarts a coroutine that hides the bottom button for one second. Clicking
 * either button first calls Hide, which deactivates the popup and runs the closed callback, and
 * then passes that button's world position to its action.
 */
using System;
using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TapChallengePopup : MonoBehaviour
{
	[SerializeField]
	private TextMeshProUGUI text;

	[SerializeField]
	private Button topButton;

	[SerializeField]
	private Button bottomButton;

	[SerializeField]
	private TextMeshProUGUI topButtonText;

	[SerializeField]
	private TextMeshProUGUI bottomButtonText;

	[SerializeField]
	private TextMeshProUGUI topText;

	[SerializeField]
	private Material[] topTextMaterials;

	[SerializeField]
	private TextMeshProUGUI bonusText;

	[SerializeField]
	private TextMeshProUGUI nameText;

	[SerializeField]
	private Image rank;

	[SerializeField]
	private TextMeshProUGUI descriptionText;

	[SerializeField]
	private TextMeshProUGUI levelText;

	[SerializeField]
	private TextMeshProUGUI effectText;

	[SerializeField]
	private GameObject npc;

	[SerializeField]
	private GameObject cat;

	[SerializeField]
	private GameObject imposter;

	[SerializeField]
	private GameObject characterRendering;

	[SerializeField]
	private GameObject characterContainer;

	[SerializeField]
	private ColorRenderTextureCorrection colorCorrection;

	private RectTransform _rectTransform;

	private Action<Vector2> topAction;

	private Action<Vector2> bottomAction;

	private Action closed;

	private float timeForNextButton;

	private SkinnedMeshRenderer[] npcSkin;

	private SkinnedMeshRenderer[] catSkin;

	private Animator catAnimator;

	private bool isCharactersInit;

	private Coroutine bottomButtonCoroutine;

	private RectTransform rectTransform
	{
		get
		{
			return null;
		}
	}

	private void Awake()
	{
		// Listeners are added once here, so the callbacks are swapped on each Show instead of
		// re-registering buttons.
		topButton.onClick.AddListener(TopClicked);
		bottomButton.onClick.AddListener(BottomClicked);
	}

	public void Show(bool win, double reward, CharacterInfo character, int level, Action<Vector2> top, Action<Vector2> bottom, Action closed)
	{
		topAction = top;
		bottomAction = bottom;
		this.closed = closed;
		gameObject.SetActive(true);
		Localization localization = Localization.instance;
		topText.text = win ? localization["you_won"] : localization.TAP_FASTER;
		text.text = localization.CHALLENGE;
		// The bonus is shown only on a win; on a loss the label is cleared.
		bonusText.text = win ? "+" + reward.ToKMB() : "";
		nameText.text = localization.GetCharacterDisplayedName(character.name);
		levelText.text = localization.LEVEL + " " + level;
		topButtonText.text = win ? localization["claim"] : localization["try_again"];
		bottomButtonText.text = localization.NO_THANKS;
		// Stopping the earlier coroutine keeps a quick second Show from having an older timer
		// reveal the bottom button before its own full delay.
		if (bottomButtonCoroutine != null)
			StopCoroutine(bottomButtonCoroutine);
		bottomButtonCoroutine = StartCoroutine(ShowBottomButtonAfterDelay(1f));
	}

	public void Hide()
	{
		gameObject.SetActive(false);
		closed?.Invoke();
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	private void InitCharacter()
	{
	}

	/// <summary>
	/// WaitForSeconds uses scaled time. If the popup is deactivated first, Unity stops the
	/// coroutine and the button stays hidden until the next Show.
	/// </summary>
	private IEnumerator ShowBottomButtonAfterDelay(float delay)
	{
		bottomButton.gameObject.SetActive(false);
		yield return new WaitForSeconds(delay);
		bottomButton.gameObject.SetActive(true);
	}

	private void TopClicked()
	{
		// Hide runs before the action, so the closed callback always fires before topAction.
		Hide();
		topAction?.Invoke(topButton.transform.position);
	}

	private void BottomClicked()
	{
		Hide();
		bottomAction?.Invoke(bottomButton.transform.position);
	}
}
