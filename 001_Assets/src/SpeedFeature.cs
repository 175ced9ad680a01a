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
        PromoController.Instance.ShowStickPromo("X2 SPEED!", "Increase the speed that appears every minute", 
            "stick", this);
    }

    public void OnClick()
    {
        if(isEnabled)
            return;

        PromoController.Instance.ShowRewardedCustomPromo("Speed BOOST?", "Tap to speed increase",
            "Play",
            null,
                Enable,
            this 
            );
    }

    public void Enable()
    {
        isEnabled = true;

        Cancel();
        RunAfterDelay(ENABLED_TIME, Disable);

        MoneyController.Instance.activeFeatures.Add("SPEED");
        var bonus = MoneyController.Instance.GetBonus();
        MoneyController.Instance.SetBonus(bonus + 0.5f);
    }

    private void Disable()
    {
        isEnabled = false;

        RunAfterDelay(NEXT_TIME_SHOW, Show);

        MoneyController.Instance.activeFeatures.Remove("SPEED");
        var bonus = MoneyController.Instance.GetBonus();
        MoneyController.Instance.SetBonus(bonus - 0.5f);
    }

    public override void Pause()
    {
        isPaused = true;
    }

    public override void UnPause()
    {
    }
}
