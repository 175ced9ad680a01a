/*
 * Counts down a boost timer that can be topped up, and raises OnTime about once per second with
 * the remaining time as "MM:SS". AppendTime adds seconds and switches it on. Update must be called
 * every frame and is skipped while paused. When the time runs out it resets itself and runs the
 * base class's pending action, sharing `time` and `action` with TimeFeature.
 */
using System.Text;

public class DoubleSpeedFeature : TimeFeature
{
    public bool isEnabled;

    public delegate void OnTimeHandler(string time);
    public event OnTimeHandler OnTime;

    private float lastSeconds;
    private string lastTimeString;
    private readonly StringBuilder sb = new StringBuilder();

    public float Time => time;

    public void AppendTime(int seconds)
    {
        time += seconds;
        isEnabled = true;
        Analytics.SendEvent("SHOP", "x2bonustime", 0);
    }

    private void End()
    {
        isEnabled = false;

        time = 0;

        // Resetting to zero makes OnTime fire on the very first frame of the next activation.
        lastSeconds = default;
        lastTimeString = default;
    }

    public void Update()
    {
        if (isPaused)
            return;

        if (isEnabled)
        {
            time -= UnityEngine.Time.deltaTime;

            lastSeconds -= UnityEngine.Time.deltaTime;

            // Because lastSeconds starts at zero, the first enabled frame reports immediately and
            // later reports come one second apart.
            if (lastSeconds <= default(float))
            {
                lastSeconds = 1;
                lastTimeString = GetTimeString();

                OnTime?.Invoke(lastTimeString);
            }

            if (time <= default(float))
            {
                End();
                action?.Invoke();
                return;
            }
        }
    }

    public string GetTimeString()
    {
        // Example: time 125.7 truncates to 125, giving 2 minutes and 5 seconds, which formats as
        // "02:05".
        int minutes = (int)time / 60;
        int seconds = ((int)time) % 60;

        sb.Clear();
        if (minutes < 10)
        {
            sb.Append('0');
        }

        sb.Append(minutes);
        sb.Append(':');

        if (seconds < 10)
        {
            sb.Append('0');
        }

        sb.Append(seconds);

        return sb.ToString();
    }
}
