using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CakeBonus : BaseBonus
{
    [SerializeField]
    private Image cake;
    /// <summary>
    /// Shows the floor's cake and its coins, kept in coinsMoney for the pay, waits for the tap and confirms.
    /// </summary>
    public IEnumerator Execute(OddFloor floor, Action<bool> confirm)
    {
        cake.sprite = floor.imageSprite;
        cake.gameObject.SetActive(true);
        ribbonText.text = lang[floor.translationKey ?? "cake"];
        topText.transform.parent.gameObject.SetActive(true);
        coinsMoney = (int)GameController.Instance.BonusReward(GameController.Instance.Floor);
        topText.text = $"{((double)coinsMoney).ToKMB()} {lang["coins"]}!";
        yield return new WaitForSeconds(1f);
        while (!Input.GetMouseButtonDown(0))
            yield return null;
        cake.gameObject.SetActive(false);
        topText.transform.parent.gameObject.SetActive(false);
        confirm(true);
    }
}
