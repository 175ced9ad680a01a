/*
 * Drives a wheel bonus: Execute stops the player, shows the wheel and, through two nested
 * animation callbacks, shows a pulsing tap-to-spin prompt, hooks the gesture receiver and, with a
 * centred wheel, a no button; either path leads to OnTouch. ToggleImposterAnimation keeps an
 * imposter switching animator triggers in 30-second cycles and, when it is not walking, points its
 * Track at the player.
 */
using System;
using System.Collections;
using Assets.App.Scripts.Model;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class ImpostersBonus : BaseBonus
{
	[SerializeField]
	private Image splash;
	[SerializeField]
	private GameObject imposterPrefab;
	[SerializeField]
	private FortuneWheel fortuneWheel;
	[SerializeField]
	private GameObject particlesSmall;
	[SerializeField]
	private TextMeshProUGUI tapToSpin;
	[SerializeField]
	private Button noButton;
	private bool firstTime;
	private bool imposterWalking;
	private GameObject imposter;
	private Animator imposterAnimator;
	private Tween imposterTween;

	private void Start()
	{
		base.Start();
	}

	/// <summary>
	/// Waits 12.5 s in total, stops the player, shows the wheel, then sets up the tap-to-spin
	/// prompt through chained animation callbacks. OnTouch calls end once the wheel is spun or skipped.
	/// </summary>
	public IEnumerator Execute(CharacterInfo character, int level, Action<bool> end)
	{
        yield return new WaitForSeconds(5f);

		this.onEnd = end;
		this.gestureReceiver.enabled = true;
		playerMovement.StopInputWalking();
		playerMovement.StopRunning();

		yield return new WaitForSeconds(7.5f);
		setNext(2f);

			yield return new WaitForSeconds(1f);

			GameController.Instance.ShowWheel(
				null,
				new WheelPosition(WheelPosition.PositionType.Free),
				6,
				false);

			// The second callback is registered only when the first one fires, and this.tween is
			// played right after registering it.
			this.AddAnimationCallback("spintoWin", "RidingIdle", 1.35f, 
						delegate
						{
							this.AddAnimationCallback(
								"TransitionRC", 
								"transitionINlookdown", 
								0.8f, 
								delegate
								{
									this.particlesSmall.SetActive(true);
									this.tapToSpin.gameObject.SetActive(true);
									Tween tapToSpinTween = this.tapToSpin.DOColor(new UnityEngine.Color(0.9764706f, 0.1176471f, 0.1137255f, 1f), 0.6f);
									// A loop count of -1 makes the colour swing back and forth
									// without end.
									tapToSpinTween.SetLoops(-1, LoopType.Yoyo);
									// After a 1.501 s delay the prompt shrinks to zero in 0.25 s
									// and is then hidden; with auto-kill off the finished tween
									// stays usable inside wheelTween.
									Tweener scaleTween = this.tapToSpin.transform.DOScale(0f, 0.25f).SetEase(Ease.Linear).SetDelay(1.501f);
									scaleTween.OnComplete(delegate
									{
										this.tapToSpin.gameObject.SetActive(false);
									});
									scaleTween.SetAutoKill(false);
									// Both tweens are inserted at position 0 of wheelTween, so
									// they share its start.
									DG.Tweening.Sequence wheelSequence = this.wheelTween.Insert(0f, tapToSpinTween);
									wheelSequence.Insert(0f, scaleTween);
									this.gestureReceiver.OnNewGesture += delegate(GestureEventArgs eventargs)
									{
										if (this.firstTime)
										{
											this.SwitchAnimation("transitionOUTlookdown");
											return;
										}
										// Setting the event to null drops every handler, and
										// disabling the receiver stops further gestures, so only
										// the first gesture that gets past the firstTime check
										// reaches OnTouch.
										this.gestureReceiver.OnNewGesture = null;
										this.gestureReceiver.enabled = false;
										this.particlesSmall.SetActive(false);
										this.OnTouch();
									};
									if (this.fortuneWheel.positionType == WheelPosition.PositionType.Center)
									{
										Tween noButtonTween = this.noButton.GetComponent<Image>().DOColor(this.splash.color, 1f);
										noButtonTween.OnStepComplete(delegate
										{
											// The skip button is placed 200 units left of and 500
											// units above the no button's local position.
											GameController.Instance.AddLootButton(new SkipButton(this.noButton.gameObject, new Vector3(-200f, 500f, 0f) + this.noButton.transform.localPosition));
										});
										Tweener punchTween = this.noButton.transform.DOPunchPosition(new Vector3(20f, 20f, 0f), 10f, 0, 1f, false);
										punchTween.SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
										noButton.onClick.AddListener(() => this.OnTouch(true));
									}
								});
							this.tween.Play();
						});
	}

	private void ToggleImposterAnimation()
	{
		// Killing the previous sequence first stops two cycles from running at once.
		this.imposterTween.Kill();
		Color color = this.splash.color;
		DOTween.Sequence().Insert(0f, DOTween.To(() => this.splash.color, delegate (Color x)
		{
			this.splash.color = x;
		}, new Color(color.r, this.imposterWalking ? 0.5f : color.g, color.b, color.a), this.imposterWalking ? 0.5f : 1f));
		DG.Tweening.Sequence imposterSequence = DOTween.Sequence();
		this.imposterTween = imposterSequence;
		this.tween = this.imposterTween;
		// The 0-to-0 tween lasts 30 s and sets the walk or idle trigger on every frame; on
		// completion the method calls itself and starts the next cycle.
		imposterSequence.Insert(0f, DOTween.To(() => 0f, delegate (float x)
		{
			if (this.imposterWalking)
			{
				this.imposterAnimator.SetTrigger("walk");
				return;
			}
			this.imposterAnimator.SetTrigger("idle");
		}, 0f, 30f).OnComplete(delegate
		{
			this.ToggleImposterAnimation();
		}));
		if (!this.imposterWalking)
		{
			BaseBonus.Track track = this.imposter.GetComponent<BaseBonus.Track>();
			track.Target = this.player;
			// Step and Turn are computed once from this frame's deltaTime and are not updated
			// later.
			track.Step = Time.deltaTime * 2f;
			track.Turn = Time.deltaTime * 3.5f;
			track.Transform = this.imposter.transform.parent;
		}
	}

	/// <summary>
	/// Pairs a name with a sprite.
	/// </summary>
	private struct ImposterSprite
	{
		public ImposterSprite(string name, Sprite sprite)
		{
			this.name = name;
			this.sprite = sprite;
		}

		public string name;

		public Sprite sprite;
	}
}
