/*
 * Holds a single one-shot countdown. RunAfterDelay sets the seconds and a callback, replacing any
 * earlier one. Each Update, unless paused, subtracts deltaTime and runs the callback once when the
 * time reaches zero.
 */
using System;

public class TimeFeature
{
    protected float time;
    protected Action action;
    protected bool isPaused;
    protected internal FeatureTimeSerializable serializable;

    public float Left => time;

    public void Update()
    {
        if (isPaused)
            return;

        if (action != null)
        {
            time -= UnityEngine.Time.deltaTime;
            if (time <= 0)
            {
                // The action is cleared before it runs, so the callback can schedule a new
                // RunAfterDelay without that being wiped afterward.
                Action run = action;
                action = null;
                run();
            }
        }
    }

    public void RunAfterDelay(float time, Action action)
    {
        this.time = time;
        this.action = action;
    }

    public virtual void Pause()
    {
        isPaused = true;
    }

    public virtual void UnPause()
    {
        isPaused = false;
    }

    public void Cancel()
    {
        time = 0;
        action = null;
    }
}
