using System;

/// <summary>
/// A saved feature timer: the time run so far of its duration; each tick advances it and calls OnUpdateHandler.
/// </summary>
public class FeatureTimeSerializable
{
    public float time;
    public float duration;
    public bool isActivatedByAd;
    public bool isActivated => time < duration;
    public event Action OnUpdateHandler;

    public void Update(float deltaTime)
    {
        time += deltaTime;
        OnUpdateHandler?.Invoke();
    }
}
