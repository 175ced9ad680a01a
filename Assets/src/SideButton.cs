/*
 * Sends OnVisible on each enable or disable, finishing any running Y tween first so the button is
 * in its final place. EnsureY moves the button vertically to a target height.
 */
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;

public class SideButton : MonoBehaviour
{
    private bool isEnableCurrentFrame;
    
	public System.Action<SideButton, bool> OnVisible;

	private TweenerCore<float, float, DG.Tweening.Plugins.Options.FloatOptions> yTween;

	/// <summary>
	/// Handles the toggle unless isEnableCurrentFrame is set, and clears it afterwards so each
	/// toggle is reported once.
	/// </summary>
	void OnEnable()
	{
        if (isEnableCurrentFrame)
            return;

		if (yTween != null)
			yTween.Complete();

		OnVisible?.Invoke(this, true);

        // This line is reached only while the flag is already false, so the flag stays unchanged.
        isEnableCurrentFrame = false;
	}

	void OnDisable()
    {
        if (isEnableCurrentFrame)
            return;

		if (yTween != null)
			yTween.Complete();

		OnVisible?.Invoke(this, false);
        
        isEnableCurrentFrame = false;
    }

	public void EnsureY(float target)
	{
		// Snaps at once when there is no tween or one is still running. A one-second tween starts
		// only after a previous one has completed.
		if (yTween == null || !yTween.IsComplete())
		{
			transform.position = new Vector3(transform.position.x, target, transform.position.z);
		}
		else
		{
			yTween = DOTween.To(() => transform.position.y, (y) => transform.position = new Vector3(transform.position.x, y, transform.position.z), target, DateUtils.oneSecond);
			yTween.SetId(UIConstants.TWEEN_ID);
		}
	}
}
