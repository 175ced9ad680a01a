/*
 * Plays a reward scene with the given character: after a delay it stops the player, removes the
 * character's Npc and Track components, turns it to the player and flies a chest in front of it.
 * The waits between clips use the durations that the animation calls return.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class DuckgirlBonus : BaseBonus
{
    [SerializeField]
    private GameObject chestPrefab;
    [SerializeField]
    private GameObject coinPrefab;

    /// <summary>
    /// Runs as a coroutine: waits, freezes the player, plays the chest and coin sequence, credits
    /// the coins to the money, then reports true through end.
    /// </summary>
    public IEnumerator Execute(GameObject duckgirl, CharacterInfo info, int level, Action<bool> end)
    {
        if (GameController.Instance.BonusShowOnTheScreen)
        {
            yield return new WaitForSeconds(5f);
            
        } 
        else
        {
            yield return new WaitForSeconds(2f);
        }
        levelToLoot = 0;
        playerMovement.StopMovingImmediatly();
        playerMovement.StopRunning();
        animation.animator = duckgirl.GetComponentInChildren<Animator>();
        Object.Destroy(duckgirl.GetComponent<Npc>());
        Object.Destroy(duckgirl.GetComponent<BaseBonus.Track>());
        UIController.Instance.bonusButton.gameObject.SetActive(false);
        duckgirl.transform.LookAt(this.playerMovement.transform.position);
        // Scaling the Euler angles by (0, 1, 0) keeps only the yaw, so the character faces the
        // player without tilting.
        duckgirl.transform.eulerAngles = Vector3.Scale(duckgirl.transform.eulerAngles, Vector3.up);
        // The chest is created at the origin and then moved to the anchor; the tween carries it
        // from there to half a unit in front of the character and 1.15 units up over one second.
        UnityEngine.GameObject chest = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.chestPrefab, Vector3.zero, Quaternion.identity);
        chest.transform.position = this.anchor.transform.position;

        chest.transform.DOMove(duckgirl.transform.forward * 0.5f +
            duckgirl.transform.position + Vector3.up * 1.15f, 1f).SetId("Chest");


        // Integer Range leaves out its upper bound: puffCount is 25 to 49 and coinsMoney 125 to
        // 299.
        this.puffCount = UnityEngine.Random.Range(25, 50);
        this.coinsMoney = UnityEngine.Random.Range(125, 300);
        this.launchCoinsCount = 0;
        var goldenBackTween = AddLootIndicator();
        yield return new WaitForSeconds(this.animation.PlayWithClipWaitEnded(this.puffCount));
        yield return new WaitForSeconds(this.animation.PlayWithClipWaitEnded(30));

        if (goldenBackTween != null) goldenBackTween.Kill();

        yield return this.animation.PlayWithClip(this.coinsMoney * 5);
        yield return new WaitForSeconds(1f);

        Object.Destroy(chest);

        if (GameController.Instance.BonusShowOnTheScreen)
        {
            yield return new WaitForSeconds(2.0f);
            if (FortuneWheel.Instance != null)
                FortuneWheel.Instance.Hide();
        }

        yield return this.CountCoins();
        GameController.Instance.money += this.coinsMoney;
        if (end != null)
        {
            end.Invoke(true);
        }
        yield break;
    }
}
