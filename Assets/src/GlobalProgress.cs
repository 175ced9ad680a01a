/*
 * Draws the global progress bar: its fill, percent label, dash icons and the nearest landmark with
 * its badge, all moved and faded through DOTween. Start scales the bar by the location count and
 * counter-scales the landmark. SetProgress animates fill, size and label, then fades the landmark
 * and badge in once. Show and Hide slide the bar vertically, and Hide fades the landmark out after
 * a pause. HideForever sets a flag that makes Show and Hide do nothing until ShowForever clears
 * it. The landmark tween and the badge tween are the only tweens kept so they can be completed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GlobalProgress : MonoBehaviour
{
	[SerializeField]
	private Image fill;

	[SerializeField]
	private Image currentImage;

	[SerializeField]
	private Image nextImage;

	private Tween tween;

	private Tween landmarkTween;

	private Tween badgeTween;

	[SerializeField]
	private GameObject dashPrefab;

	[SerializeField]
	private Image nearestLandmark;

	[SerializeField]
	private Image badge;

	[SerializeField]
	private TextMeshProUGUI text;

	[SerializeField]
	private Image landmark;

	[SerializeField]
	private TextMeshProUGUI landmarkText;

	private RectTransform rectTransform;

	private Button button;

	private List<Image> dashes;

	/// <summary>
	/// True from the fade-in until the delayed fade-out finishes, so SetProgress does not fade the
	/// landmark in again while it is shown.
	/// </summary>
	private bool isLandmarkShown;

	private bool isForeverHided;

	/// <summary>
	/// The nearest landmark's icon and text, where its popup opens.
	/// </summary>
	internal Transform LandmarkIcon => nearestLandmark.transform;

	internal TextMeshProUGUI LandmarkText => landmarkText;

	private void Awake()
	{
		this.rectTransform = (base.transform as RectTransform);
		this.dashes = new List<Image>();
		this.badge.color = UIController.badgeUnknown;
	}

	/// <summary>
	/// With 4 locations the bar is scaled to 0.25 in x, the landmark is scaled back by 4, and its
	/// local x becomes 4 / 2 - 0.5 = 1.5.
	/// </summary>
	private void Start()
	{
		float worldSize = GameController.Instance.settings.locations.Length;
		base.transform.localScale = new Vector3(1f / worldSize, 1f);
		this.nearestLandmark.rectTransform.localScale = new Vector3(worldSize, 1f);
		this.nearestLandmark.rectTransform.localPosition = new Vector3(worldSize / 2f - 0.5f, 0f);
		this.button = this.GetComponent<Button>();
		this.button.onClick.AddListener(delegate
		{
			Controller.sound.Play("click");
			UIController.Instance.ShowMilestone();
		});
	}

	public void Show()
	{
		if (this.isForeverHided)
		{
			return;
		}
		this.InterruptAnimation();
		this.tween = this.rectTransform.DOAnchorPosY(0f, 0.3f, false);
	}

	public void Hide()
	{
		if (this.isForeverHided)
		{
			return;
		}
		this.InterruptAnimation();
		this.HideLandmarkAndBadgeAfterPause();
		this.tween = this.rectTransform.DOAnchorPosY(-110f, 0.3f, false);
	}

	public void HideForever()
	{
		this.InterruptAnimation();
		this.isForeverHided = true;
		// Jumps straight to the hidden y of -110 used by Hide, with no tween.
		this.rectTransform.anchoredPosition = new Vector3(0f, -110f);
		this.nextImage.gameObject.SetActive(false);
		this.currentImage.gameObject.SetActive(false);
	}

	/// <summary>
	/// Resets position and flag at once but does not kill running tweens.
	/// </summary>
	public void ShowForever()
	{
		this.rectTransform.anchoredPosition = new Vector3(0f, 0f);
		this.isForeverHided = false;
		this.nextImage.gameObject.SetActive(true);
		this.currentImage.gameObject.SetActive(true);
	}

	/// <summary>
	/// The bar, fill and icons are killed by target; the landmark and badge fades are killed
	/// themselves, completed so that they do not stop half faded.
	/// </summary>
	private void InterruptAnimation()
	{
		DOTween.Kill(this.rectTransform, false);
		DOTween.Kill(this.fill, false);
		this.landmarkTween?.Kill(true);
		this.badgeTween?.Kill(true);
		DOTween.Kill(this.nextImage, false);
		DOTween.Kill(this.currentImage, false);
		DOTween.Kill(this.landmark, false);
	}

	private void ShowLandmarkAndBadge()
	{
		this.HideLandmarkAndBadgeImmediately();
		this.landmarkTween = this.nearestLandmark.DOFade(1f, 0.3f);
		this.badgeTween = this.badge.DOFade(1f, 0.3f);
		this.isLandmarkShown = true;
	}

	/// <summary>
	/// Runs only while the landmark is shown. The badge fade is inserted at 0.3 s, so both images
	/// wait 0.3 s and then fade out together. The flag is cleared only when the sequence completes,
	/// so a SetProgress during the fade does not fade them back in.
	/// </summary>
	private void HideLandmarkAndBadgeAfterPause()
	{
		if (this.isLandmarkShown)
		{
			this.InterruptAnimation();
			DOTween.Sequence().AppendInterval(0.3f).Append(this.nearestLandmark.DOFade(0f, 0.3f)).Insert(0.3f, this.badge.DOFade(0f, 0.3f)).OnComplete(delegate
			{
				this.isLandmarkShown = false;
			});
		}
	}

	/// <summary>
	/// Sets both images to fully transparent white, so a later DOFade to 1 starts from zero.
	/// </summary>
	private void HideLandmarkAndBadgeImmediately()
	{
		this.isLandmarkShown = false;
		this.nearestLandmark.color = new Color(1f, 1f, 1f, 0f);
		this.badge.color = new Color(1f, 1f, 1f, 0f);
	}

	internal void SetProgress(float progress, StringBuilder sb)
	{
		this.InterruptAnimation();
		// Read before any change, because ShowLandmarkAndBadge sets the flag to true.
		bool showLandmark = !this.isLandmarkShown;
		// Values of 0.5 or more are reached in two steps of about 0.47 s each, first to 0.5 and
		// then on to the target.
		if (progress < 0.5f)
		{
			this.tween = this.fill.DOFillAmount(progress, 0.4666667f);
		}
		else
		{
			this.tween = DOTween.Sequence().Append(this.fill.DOFillAmount(0.5f, 0.4666667f)).Append(DOTween.To(() => this.fill.fillAmount, delegate(float x)
			{
				this.fill.fillAmount = x;
			}, progress, 0.4666667f));
		}
		sb.Clear();
		// For example, progress 0.374 gives "37%".
		sb.Append(Mathf.RoundToInt(progress * 100f));
		sb.Append('%');
		this.text.text = sb.ToString();
		// Mathf.Lerp clamps progress to 0..1. With sizeDelta.x 207, barWidth is 200. Progress 0.25
		// gives filledWidth 50, a fill sizeDelta.x of -150, and a label x of min(-5, 50 - 136) =
		// -86.
		float barWidth = (this.fill.transform as RectTransform).sizeDelta.x - 7f;
		float filledWidth = Mathf.Lerp(0f, barWidth, progress);
		(this.fill.transform as RectTransform).DOSizeDelta(new Vector2(filledWidth - barWidth, 0f), 0.4666667f, false);
		(this.text.transform as RectTransform).DOAnchorPos(new Vector2(Mathf.Min(-5f, filledWidth - 136f), 0f), 0.4666667f, false);
		if (showLandmark)
		{
			this.ShowLandmarkAndBadge();
		}
	}

	/// <summary>
	/// Rebuilds the dashes under the next icon. For order 3, three dashes are made, each (3 - 1) *
	/// 2 = 4 wide and 59 tall.
	/// </summary>
	public void SetNextIcon(int order)
	{
		for (int i = 0; i < this.dashes.Count; i++)
		{
			GameObject dash = this.dashes[i].gameObject;
			dash.SetActive(false);
			UnityEngine.Object.Destroy(dash);
		}
		this.dashes.Clear();
		for (int j = 0; j < order; j++)
		{
			GameObject newDash = UnityEngine.Object.Instantiate<GameObject>(this.dashPrefab, this.nextImage.transform);
			Image dashImage = newDash.GetComponent<Image>();
			(newDash.transform as RectTransform).sizeDelta = new Vector2((1 - order) * -0.5f * 16f * 0.25f, 59f);
			dashImage.sprite = this.nextImage.sprite;
			this.dashes.Add(dashImage);
		}
	}

	/// <summary>
	/// Over 1 s, moves the fill to height + 0.01, capped at 1, and slides the landmark in x from
	/// +halfWidth at height 0 to -halfWidth at height 1. With halfWidth 50 and height 0.25, x = 100
	/// * 0.75 - 50 = 25.
	/// </summary>
	public void SetLandmarkIcon(int index, float height)
	{
		float halfWidth = (this.nearestLandmark.transform as RectTransform).rect.width * 0.5f;
		DOTween.Sequence().Append(DOTween.To(() => this.fill.fillAmount, delegate(float x)
		{
			this.fill.fillAmount = x;
		}, Mathf.Min(height + 0.01f, 1f), 1f)).Insert(0f, (this.nearestLandmark.transform as RectTransform).DOAnchorPosX(2f * halfWidth * (1f - height) - halfWidth, 1f, false));
	}

	public void SetLandmarkText(StringBuilder text)
	{
		this.landmarkText.text = text.ToString();
	}

	public void HideLandmarkIcon()
	{
		this.HideLandmarkAndBadgeImmediately();
	}

	/// <summary>
	/// Picks the first entry, in array order, that is strictly above the current global progress.
	/// If no entry is above it, the landmark is hidden.
	/// </summary>
	internal void UpdateLandmarks(float[] heights)
	{
		float progress = GameController.Instance.GetGlobalProgress().Item2;
		int next = Array.FindIndex<float>(heights, (float height) => height > progress);
		if (next != -1)
		{
			this.SetLandmarkIcon(next, heights[next]);
			return;
		}
		this.HideLandmarkIcon();
	}

	public bool IsForeverHided()
	{
		return this.isForeverHided;
	}
}
