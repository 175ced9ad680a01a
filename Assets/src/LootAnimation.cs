using System.Collections;
using TMPro;
using UnityEngine;

/// <summary>
/// The loot animation of a bonus scene: the puffs of its animator and the coins counted up on the coin text.
/// </summary>
public class LootAnimation
{
    public Animator animator;
    private readonly TextMeshProUGUI text;
    public const float puffTime = 0.1f;

    public LootAnimation(TextMeshProUGUI text)
    {
        this.text = text;
    }

    /// <summary>
    /// Plays count puffs and gives the time they take.
    /// </summary>
    public float PlayWithClipWaitEnded(int count)
    {
        if (animator != null)
            animator.Play("Puff");
        return count * puffTime;
    }

    /// <summary>
    /// Plays the clip, driven by five a coin, and counts the coins up on the text, a tenth a frame.
    /// </summary>
    public IEnumerator PlayWithClip(int amount)
    {
        for (int i = 1; i <= 10; i++)
        {
            text.text = (amount / 5 * i / 10).ToString();
            yield return null;
        }
    }
}
