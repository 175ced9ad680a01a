/*
 * Plays a loot reveal as a coroutine. It draws a puff count and a coin amount, and shows the loot
 * indicator while the puff animation runs. It then plays the coin animation, a reward sound and a
 * money pouch effect before calling confirm.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class HoldManagerBonus : BaseBonus
{
    /// <summary>
    /// Plays the loot sequence and calls confirm, which credits the coins.
    /// </summary>
    public IEnumerator Execute(Action confirm)
    {
        // The int upper bounds are excluded, so puffCount is 25 to 49 and coinsMoney is 125 to
        // 299.
        this.puffCount = UnityEngine.Random.Range(25, 50);
        this.coinsMoney = UnityEngine.Random.Range(125, 300);
        this.launchCoinsCount = 0;      
        Tween goldenBackTween = AddLootIndicator();
        yield return new WaitForSeconds(this.animation.PlayWithClipWaitEnded(this.puffCount));

        yield return new WaitForSeconds(1f);

        goldenBackTween.Kill();

        // The animation is driven by five times the coin amount, so 150 coins gives 750.
        yield return this.animation.PlayWithClip(this.coinsMoney * 5);
        yield return new WaitForSeconds(1f);

        Controller.sound.PlayCollectReward();

        this.effects.Mix(
            "Effects/MoneyPouch2", 
            PlaybackType.OneShot,
            "Dollar - Sprite", 
            spriteMap.Attach(new SpriteIndexes("Dollar", 4), 0x3e8, null), 
            null, 
            null
        );
        yield return new WaitForSeconds(1f);

        if (confirm != null)
        {
            confirm();
        }

        yield break;
    }
}
