/*
 * Runs a money-doubling timer backed by a FeatureTimeSerializable that is also stored in the game
 * settings. Activate either creates that object with a 7200 s duration and subscribes Update to
 * its update handler, or resets the remaining time on the existing one. Update derives progress
 * and remaining seconds from its time and duration, and reports them through OnTime. Once the
 * serializable is no longer activated, End clears it from both the settings and this feature, and
 * a last zero event is sent.
 */
using System;
using System.Text;


public class DoubleMoneyFeature : TimeFeature
{
    public delegate void OnTimeHandler(float progress,string time);
    public event OnTimeHandler OnTime;

    private float lastSeconds;
    private string lastTimeString;
    private readonly float MAX_TIME = 7200.0f;
    public readonly float multiplier = 2.0f;
    public float MaxTime => MAX_TIME;
    public bool isEnabled;
    /// <summary>
    /// Remaining seconds are duration minus elapsed time, so a fresh timer starts with the full
    /// 7200 s left.
    /// </summary>
    public float Time => serializable != null ? serializable.duration - serializable.time : 0.0f;
    private readonly StringBuilder sb = new StringBuilder();

    public void Activate()
    {
        if (serializable == null)
        {
            serializable = new FeatureTimeSerializable() { time = 0.0f, duration = MAX_TIME, isActivatedByAd = false };
            // Only a newly created serializable gets this subscription; the reset branch below
            // reuses the existing one.
            serializable.OnUpdateHandler += Update;
            GameController.Instance.settings.doubleMoney = serializable;
        }
        else if (Time < MAX_TIME)
        {
            // When a timer already exists, the remaining time goes back to MAX_TIME.
            serializable.duration = MAX_TIME + serializable.time;
        }
    }

    private void AppendTime(bool isAdWatched)
    {
        float time = serializable.duration - serializable.time;

        while (time + MAX_TIME < MAX_TIME * 3.0f)
            time += MAX_TIME;

        serializable.duration = time;
    }

    private void End()
    {
        if (serializable != null)
        {
            GameController.Instance.settings.doubleMoney = null;
            serializable = null;
        }
    }

    public void Update()
    {
        if (serializable == null)
            return;
        float progress = serializable.time / serializable.duration;
        if (progress < 0.0f)
            progress = 0.0f;
        if (progress > 1.0f)
            progress = 1.0f;

        float sec = serializable.duration - serializable.time;
        if (sec < 0.0f)
            sec = 0.0f;

        // The string is rebuilt only when the rounded second changes, not on every call. For
        // example, sec 3725 gives 1:02:05, sec 125 gives 02:05 and sec 42 gives 42.
        if (System.Math.Round(lastSeconds) != System.Math.Round(sec))
        {
            sb.Clear();

            if (sec >= 60)
                sb.AppendFormat(sec >= 3600 ? @"{0:h\:mm\:ss}" : @"{0:mm\:ss}", TimeSpan.FromSeconds(sec));
            else
                sb.AppendFormat(@"{0:ss}", TimeSpan.FromSeconds(sec));
            lastTimeString = sb.ToString();
        }

        OnTime?.Invoke(progress, lastTimeString);
        lastSeconds = sec;

        if (serializable.isActivated == false)
        {
            // End sets serializable to null, so later Update calls return at the first check, and
            // the final event shows an empty bar.
            End();

            OnTime?.Invoke(0.0f, "00:00");
            return;
        }
    }

    public float GetProgress()
    {
        if (serializable == null)
            return 0.0f;

        var prog = serializable.time / serializable.duration;
        // Only the upper bound is clamped here, while Update clamps both ends.
        return prog > 1.0f ? 1.0f : prog;
    }
    
    public string GetTimeString() { return lastTimeString; }
}
