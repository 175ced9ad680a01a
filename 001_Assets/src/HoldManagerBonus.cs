using System;
using System.Collections;
using Core.Scripts.AudioSystem;
using DG.Tweening;
using UnityEngine;

public class HoldManagerBonus : BaseBonus
{
    /// <summary>
    /// Plays the loot sequence and calls confirm. No coins are credited here.
    /// </summary>
    public IEnumerator Execute(Action confirm)
    {
        this.puffCount = UnityEngine.Random.Range(25, 50);
        this.coinsMoney = UnityEngine.Random.Range(125, 300);
        this.launchCoinsCount = 0;      
        bool isFaded = false;
        Tween goldenBackTween = LootUtils.AddLootIndicator();
        yield return new WaitForSeconds(this.animation.PlayWithClipWaitEnded(this.puffCount));

        yield return new WaitForSeconds(1f);

        // Unlike DuckgirlBonus, there is no null check here, so AddLootIndicator must return a
        // tween.
        goldenBackTween.Kill();

        yield return this.animation.PlayWithClip(this.coinsMoney * 5);
        yield return new WaitForSeconds(1f);

        AudioManager.Instance.PlaySoundEffect(6, 1f);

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
