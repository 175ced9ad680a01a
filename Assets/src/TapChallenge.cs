/*
 * Begin resets the count and starts the timer bar. Update then counts presses until the goal is
 * reached or time runs out. End runs only once because it clears running first. End picks a random
 * character, prices the reward and shows the popup, whose callback restarts on a loss or pays on a
 * win.
 */
using UnityEngine;

/// <summary>
/// The tap challenge: each tap fills the progress bar; reaching the taps before the timer ends wins a character's reward in
/// coins, paid by the result popup's top button (on a loss that button starts again).
/// </summary>
public class TapChallenge : MonoBehaviour
{
    public float time = 10f;
    public int taps = 30;
    [SerializeField] TapProgress progress;
    [SerializeField] TapChallengePopup popup;
    int count;
    bool running;

    public void Begin()
    {
        count = 0;
        running = true;
        progress.Show(time, 0f);
        Controller.light.StartTapChallenge();
        Controller.sound.PlayTapChallengeStart();
        Analytics.SendStartTapChallenge();
    }

    private void Update()
    {
        if (!running)
            return;
        // The float cast keeps the fraction, so 15 of 30 taps gives 0.5.
        if (Input.GetMouseButtonDown(0))
            progress.SetProgress((float)++count / taps);
        // The goal is tested first, so reaching it in the same frame that time runs out still
        // wins.
        if (count >= taps || progress.ellapsedTime >= time)
            End(count >= taps);
    }

    void End(bool win)
    {
        running = false;
        progress.Hide();
        GameController game = GameController.Instance;
        CharacterInfo[] characters = Controller.resources.GetAllCharacters();
        CharacterInfo character = characters[Random.Range(0, characters.Length)];
        // For example, 12 taps with a first progress value of 4 pay 12 × 5 = 60.
        double reward = (double)count * (game.GetGlobalProgress().Item1 + 1);
        SoundController sound = Controller.sound;
        if (win)
            sound.PlayTapChallengeWin();
        else
            sound.PlayTapChallengeFail();
        // Dividing by at least one frame's time means zero elapsed time cannot divide by zero.
        Analytics.SendEndTapChallenge(win, progress.ellapsedTime, true, count / System.Math.Max(progress.ellapsedTime, Time.deltaTime), character.name);
        popup.Show(win, reward, character, game.settings.level, position =>
        {
            if (!win)
            {
                Begin();
                return;
            }
            game.money += reward;
        }, null, null);
        Enums.InterstitialType interstitial = RemoteConfig.GetInterstitialType();
        // && binds before ||, so ONLY_AFTER_WIN needs a win while ALWAYS and EVERYWHERE do not.
        if (interstitial == Enums.InterstitialType.ALWAYS || interstitial == Enums.InterstitialType.EVERYWHERE || win && interstitial == Enums.InterstitialType.ONLY_AFTER_WIN)
            Ad.PlayInterstitial(AdPlacement.TAP_CHALLENGE);
    }
}
