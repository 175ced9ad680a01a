/*
 * Animates a "+value" label with an optional icon in a timed sequence run by Update. It scales up
 * from 0 to 1 over 0.3 s, holds for 1 s, rises to local y 200 over 1.5 s, then fades out over 0.2
 * s. OnEnable restarts the sequence at full alpha, so disabling and re-enabling the object replays
 * it. Setup fills in the text, picks the icon and sizes the text rectangle.
 */
using DG.Tweening;
using UnityEngine;

public class TextPoint : MonoBehaviour
{
	private void Awake()
	{
		this.canvasRenderer = base.GetComponent<CanvasRenderer>();
		this.text = base.GetComponent<TMPro.TextMeshProUGUI>();
		this.icon = Object.Instantiate(this.textPointIconPrefab, base.transform).GetComponent<TextPointIcon>();
	}

	private void Update()
	{
		this.time += Time.deltaTime;
		switch (this.step)
		{
		case Enums.CoinAnimationStep.ScaleUp:
		{
			// Lerp clamps t to the range 0 to 1, so a frame that passes 0.3 s still ends at scale
			// 1.
			float x = Mathf.Lerp(0f, 1f, this.time / 0.3f);
			base.transform.localScale = new Vector3(x, x, x);
			if (this.time >= 0.3f)
			{
				this.step = Enums.CoinAnimationStep.ShowTime;
				this.time = 0f;
			}
			break;
		}
		case Enums.CoinAnimationStep.ShowTime:
			if (this.time >= 1f)
			{
				this.step = Enums.CoinAnimationStep.MoveUp;
				this.time = 0f;
			}
			break;
		case Enums.CoinAnimationStep.MoveUp:
		{
			float y = Mathf.Lerp(0f, 200f, this.time / 1.5f);
			base.transform.localPosition = new Vector3(base.transform.localPosition.x, y, base.transform.localPosition.z);
			if (this.time >= 1.5f)
			{
				this.step = Enums.CoinAnimationStep.Disappear;
				this.time = 0f;
			}
			break;
		}
		case Enums.CoinAnimationStep.Disappear:
			this.alpha = Mathf.Lerp(1f, 0f, this.time / 0.2f);
			this.SetAlphaDirty();
			if (this.time >= 0.2f)
			{
				// No case handles EndAnimation, so the label stays scaled, raised and transparent
				// until it is re-enabled.
				this.step = Enums.CoinAnimationStep.EndAnimation;
				this.time = 0f;
			}
			break;
		}
	}

	private void SetAlphaDirty()
	{
		this.icon.SetAlpha(this.alpha);
		this.text.alpha = this.alpha;
	}

	private void OnEnable()
	{
		this.time = 0f;
		this.step = Enums.CoinAnimationStep.ScaleUp;
		this.alpha = 1f;
		this.SetAlphaDirty();
	}

	private void OnDisable()
	{
		this.alpha = 0f;
		this.SetAlphaDirty();
		this.canvasRenderer.DOKill(false);
		this.text.DOKill(false);
	}

	public void Setup(double value, int sprite = -1)
	{
		this.text.text = "+" + value.ToKMB();
		// A negative sprite index hides the icon; an index of 0 or more shows the icon and sets
		// that sprite.
		this.icon.gameObject.SetActive(sprite >= 0);
		if (sprite >= 0)
			this.icon.SetSprite(sprite);
		// The width is the measured text width plus 54.6; the height is fixed at 50.
		this.text.rectTransform.sizeDelta = new Vector2(Utility.FontSizeWidth(this.text.font, this.text.text, this.text.fontSize) + 54.6f, 50f);
	}

	[SerializeField]
	private GameObject textPointIconPrefab;

	private TMPro.TextMeshProUGUI text;

	private Enums.CoinAnimationStep step;

	private float alpha;

	private float time;

	private CanvasRenderer canvasRenderer;

	private TextPointIcon icon;
}
