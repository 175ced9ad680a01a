/*
 * Runs the hold-boost cycle: a promo appears 10 seconds after ShowFirstTime. Accepting the
 * rewarded promo calls Enable, which adds 1.0 to the shared bonus and switches on the hold
 * lighting for 60 seconds. Disable then undoes this and shows the promo again 20 seconds later.
 * Pause and UnPause store the remaining seconds in PlayerPrefs, so the pending step can be
 * re-armed after resuming.
 */
using System.Collections;

public class HoldManagerFeature : TimeFeature
{
    private const float FIRST_TIME_SHOW = 10;
    private const float ENABLED_TIME = 60;
    private const float NEXT_TIME_SHOW = 20;

    public bool isEnabled;

    public bool IsOn => isEnabled;

    public event System.Action Paused, Resumed;

    public void ShowFirstTime()
    {
        RunAfterDelay(FIRST_TIME_SHOW, Show);
    }

    private void Show()
    {
        SideButtons.Instance.ShowStickPromo("HOLD BOOST!", "Hold the ball with your finger to get more diamonds!",
            "stick", this);
    }

    public void Enable()
    {
        isEnabled = true;

        // This clears a pending promo timer so that only the 60-second disable timer remains.
        Cancel();
        RunAfterDelay(ENABLED_TIME, Disable);

        GameController.Instance.activeFeatures.Add("HOLD");
        var bonus = GameController.Instance.GetBonus();
        GameController.Instance.SetBonus(bonus + 1.0f);
        Controller.light.HoldOn();
        Controller.ambient.HoldOn();
    }

    public void OnClick()
    {
        if (isEnabled)
            return;

        // Clicks are ignored while the boost is on. The promo opens 0.3 seconds later, with Enable
        // as its reward callback.
        GameRoot.Instance.StartCoroutine(Routine());

        IEnumerator Routine()
        {
            yield return new UnityEngine.WaitForSeconds(0.3f);

            SideButtons.Instance.ShowRewardedCustomPromo("HOLD BOOST?", "This will increase your earnings\nby hols the fall!",
                "Activate",
            null,
                Enable,
                this);
        }
    }

    private void Disable()
    {
        isEnabled = false;

        RunAfterDelay(NEXT_TIME_SHOW, Show);

        GameController.Instance.activeFeatures.Remove("HOLD");
        var bonus = GameController.Instance.GetBonus();
        // This subtracts the same 1.0 that Enable added.
        GameController.Instance.SetBonus(bonus - 1.0f);
        Controller.light.HoldOff();
        Controller.ambient.HoldOff();
    }

    public override void Pause()
    {
        isPaused = true;

        UnityEngine.PlayerPrefs.SetInt("holdboost_pending_isPaused", isPaused ? 1 : 0);
        // Only whole seconds are stored, so 37.8 seconds left is saved as 37.
        UnityEngine.PlayerPrefs.SetInt("holdboost_pending_time", (int)time);
        Paused?.Invoke();
    }

    public override void UnPause()
    {
        // If the key is missing, the current flag is the fallback. The method returns early when
        // no pause was recorded.
        isPaused = UnityEngine.PlayerPrefs.GetInt("holdboost_pending_isPaused", isPaused ? 1 : 0) == 1;
        if (!isPaused)
            return;
        isPaused = false;
        UnityEngine.PlayerPrefs.SetInt("holdboost_pending_isPaused", 0);
        Resumed?.Invoke();

        int delay = UnityEngine.PlayerPrefs.GetInt("holdboost_pending_time", 0);

        Cancel();
        // The stored seconds re-arm the step that was pending: Disable while the boost is on, Show
        // otherwise.
        RunAfterDelay(delay, isEnabled ? Disable : Show);
    }
}
