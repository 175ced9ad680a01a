/*
 * Plays a tap hint: the hand glides to the shadow's position, the circle turns half opaque, then
 * grows to scale 2 while fading out, five times. isFast is read only in OnEnable and shortens
 * every timing. OnDisable kills both sequences, so each enable starts the hint fresh.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Hand : MonoBehaviour
{
	[SerializeField]
	private Transform hand;

	[SerializeField]
	private Transform shadow;

	[SerializeField]
	private Image circle;

	public bool isFast;

	private DG.Tweening.Sequence seq1;

	private DG.Tweening.Sequence seq2;

	private void OnEnable()
	{
		this.seq1 = DOTween.Sequence().Append(this.hand.DOMove(this.shadow.position, (this.isFast ? 0.33f : 0.7f), false).SetEase(Ease.Linear)).InsertCallback((this.isFast ? 0.4f : 0.9f), delegate
		{
			this.circle.color = new Color(1f, 1f, 1f, 0.5f);
		});
		this.seq2 = DOTween.Sequence().Append(this.circle.rectTransform.DOScale(2f, (this.isFast ? 0.25f : 0.5f)).OnStart(delegate
		{
			this.circle.color = new Color(1f, 1f, 1f, 0.5f);
		}).SetEase(Ease.Linear)).Join(this.circle.DOFade(0f, (this.isFast ? 0.25f : 0.5f)).SetEase(Ease.Linear)).SetDelay((this.isFast ? 0.4f : 0.85f)).OnComplete(delegate
		{
			// Runs after all five loops, which leaves the circle at scale zero.
			this.circle.rectTransform.localScale = new Vector3(0f, 0f, 0f);
		}).SetLoops(5, LoopType.Restart);
	}

	private void OnDisable()
	{
		this.seq1.Kill(false);
		this.seq2.Kill(false);
	}
}
