/*
 * Runs a speed-boost cycle: a promo after 10 seconds, a 60-second boost worth +0.5 bonus, then the
 * promo again 20 seconds after the boost ends. Pause only halts the inherited countdown.
 */
using UnityEngine;

public class SpeedFeature : TimeFeature
{
    private const float FIRST_TIME_SHOW = 10;
    private const float ENABLED_TIME = 60;
    private const float NEXT_TIME_SHOW = 20;

    public bool isEnabled;

    public void ShowFirstTime()
    {
        RunAfterDelay(FIRST_TIME_SHOW, Show);
    }

    private void Show()
    {
        SideButtons.Instance.ShowStickPromo("X2 SPEED!", "Increase the speed that appears every minute", 
            "stick", this);
    }

    public void OnClick()
    {
        if(isEnabled)
            return;

        SideButtons.Instance.ShowRewardedCustomPromo("Speed BOOST?", "Tap to speed increase",
            "Play",
            null,
                Enable,
            this 
            );
    }

    public void Enable()
    {
        // Enabling again while the boost is active only restarts the 60-second timer. The early
        // return stops "SPEED" and the bonus from being added twice.
        bool running = isEnabled;
        isEnabled = true;

        Cancel();
        RunAfterDelay(ENABLED_TIME, Disable);
        if (running)
            return;

        GameController.Instance.activeFeatures.Add("SPEED");
        var bonus = GameController.Instance.GetBonus();
        GameController.Instance.SetBonus(bonus + 0.5f);
    }

    private void Disable()
    {
        isEnabled = false;

        // The next promo is scheduled on the same timer that just fired.
        RunAfterDelay(NEXT_TIME_SHOW, Show);

        GameController.Instance.activeFeatures.Remove("SPEED");
        var bonus = GameController.Instance.GetBonus();
        // This removes exactly the 0.5 that Enable added.
        GameController.Instance.SetBonus(bonus - 0.5f);
    }

    public override void Pause()
    {
        // Nothing is persisted here, so the countdown simply freezes and later continues from
        // where it stopped.
        isPaused = true;
    }

    public override void UnPause()
    {
        isPaused = false;
    }
}
