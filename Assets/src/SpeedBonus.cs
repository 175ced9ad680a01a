/*
 * Runs a shorter loot reveal as a coroutine, with smaller puff and coin draws. The loot indicator
 * shows during the puff animation. Then come the coin animation, the reward sound and the money
 * pouch effect, and confirm is called 1.5 s after the effect starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class SpeedBonus : BaseBonus
{
    /// <summary>
    /// isFree is unused. Coins are drawn from 50 to 89; confirm credits them.
    /// </summary>
    public IEnumerator Execute(Action confirm, bool isFree)
    {
        // The int upper bound is excluded, so puffCount is 10 to 29.
        this.puffCount = UnityEngine.Random.Range(10, 30);
        this.coinsMoney = UnityEngine.Random.Range(50, 90);

        Tween goldenBackTween = AddLootIndicator();
        yield return new WaitForSeconds(this.animation.PlayWithClipWaitEnded(this.puffCount));
        yield return new WaitForSeconds(1f);

        goldenBackTween.Kill();

        // The animation is driven by five times the coin amount; for example, 60 coins gives 300.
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
        yield return new WaitForSeconds(1.5f);
        if (confirm != null)
        {
            confirm.Invoke();
        }

        yield break;
    }
}
