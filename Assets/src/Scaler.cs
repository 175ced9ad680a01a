using UnityEngine;

public class Scaler : MonoBehaviour
{
    /// <summary>
    /// Units of scale removed per second on every axis; at 0.3 an object at scale 1 vanishes after
    /// about 3.3 seconds.
    /// </summary>
    private float scale = 0.3f;

    void Update()
    {
        // Subtracts equally from all three axes, so unequal axes reach zero at different times.
        transform.localScale -= new Vector3(scale, scale, scale) * Time.deltaTime;

        // Only x is tested; the object is destroyed once x reaches zero or below, even if y or z
        // are still positive.
        if (transform.localScale.x <= 0)
            Destroy(gameObject);
    }

    public void ResetShrinkRate()
    {
        // Sets the shrink rate back to the default; it does not restore the object's size.
        scale = 0.3f;
    }

    /// <summary>
    /// Back to full size, shrinking again at the default rate.
    /// </summary>
    public void Rebuild()
    {
        transform.localScale = Vector3.one;
        ResetShrinkRate();
    }
}
