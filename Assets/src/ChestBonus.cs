/*
 * Shows a chest bonus. It fills the golden back, brings in a chest model on the bonus camera's
 * layer, pulses and opens it, then shows the sum with rotating rays and an OK or ad button panel.
 * After the tap, a free chest confirms at once and a paid one confirms only after a rewarded ad.
 * On both paths the UI is hidden, the golden back is reset and end is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Random = System.Random;

public class ChestBonus : BaseBonus
{
    [SerializeField] 
    private GameObject chestPrefab, coinPrefab;
    public IEnumerator Execute(GameObject chest, string name, Action confirm, Action end, string sum, bool free)
    {
        // SetUpdate(true) runs this tween on unscaled time, so it plays even with timeScale 0.
        DOTween.To(() => goldenBack.fillAmount, x => goldenBack.fillAmount = x, 0.75f, 0.5f).SetUpdate(true);

        // This must run before the chest is placed, because it refreshes the layer field that the
        // chest's layer comes from.
        PutIntoCameraLayer(camera.transform.GetChild(3).gameObject);
        
        ribbonText.text = lang["bonus_revealed"];
        ribbonText.font = lang.bonusFont;
        
        var bonus = Instantiate(chestPrefab, transform);
        bonus.GetComponent<Animator>().Play("Back");
        bonus.SetLayerRecursively(Mathf.RoundToInt(Mathf.Log(layer.value, 2)));
        
        
        yield return new WaitForSeconds(2f);

        var localScale = bonus.transform.localScale;
        // This is not awaited; the matching 0.5 s waits run the grow to 125% and the shrink back
        // one after the other.
        StartCoroutine(TransformTo(bonus.transform, localScale * 1.25f, 0.5f));
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(TransformTo(bonus.transform, localScale, 0.5f));
        yield return new WaitForSeconds(0.5f);
        Debug.Log("Golden back");
        // Unlike the first fill, this emptying tween runs on scaled time.
        DOTween.To(()=> goldenBack.fillAmount, x=> goldenBack.fillAmount = x, 0f, 1f);
        
        bonus.GetComponent<Animator>().Play("Open");
        yield return new WaitForSeconds(1f);

        PutIntoCameraLayer(topText.transform.parent.gameObject);
        topText.transform.parent.gameObject.SetActive(true);
        topText.text = $"{sum} {lang["coins"]}!";
        
        var raysRotation = rays.rectTransform
            .DORotate(new Vector3(0, 0, 360), 15f, RotateMode.FastBeyond360);
        // A loop count of −1 repeats forever; one linear turn takes 15 s on unscaled time until
        // the tween is killed below.
        raysRotation.SetLoops(-1);
        raysRotation.SetUpdate(true);
        raysRotation.SetEase(Ease.Linear);
        rays.gameObject.SetActive(true);
        rays.color = new Color(1f, 1f, 1f, 0f);
        rays.DOFade(1, 0.5f).SetUpdate(true);
        
        var raysStartScale = rays.rectTransform.localScale;
        rays.rectTransform.localScale = raysStartScale * 0.75f;
        rays.rectTransform.DOScale(raysStartScale, 0.5f).SetUpdate(true);

        yield return new WaitForSeconds(1f);

        container.transform.Find("OkButton").GetComponent<Collider2D>().enabled = free;
        container.transform.Find("AdButton").GetComponent<Collider2D>().enabled = !free;

        container.transform.parent.gameObject.SetActive(true);
        StartCoroutine(TransformTo(container.transform, new Vector3(0, 0, 0.1f), container.transform.localScale, 1f));

        // A free chest waits for a press and a paid one for a release.
        while (!(free ? Input.GetMouseButtonDown(0) : Input.GetMouseButtonUp(0)))
            yield return null;
        
        // The tap goes to the one button that is clickable: OK on a free chest, the ad on another.
        container.transform.Find("OkButton").GetComponent<Collider2D>().enabled = free;
        container.transform.Find("AdButton").GetComponent<Collider2D>().enabled = !free;

        if (free)
        {
            confirm();
        }
        else
        {
            bool adSaved = false, adEnded = false;
            // The loop waits for the ad to end; only a watched one confirms.
            Ad.PlayReward(AdPlacement.BONUS_LEVEL, (r) => {
                if(r) adSaved = true;
                adEnded = true;
            }, () => adEnded = true);

            while(!adEnded)
            {
                yield return null;
            }
            
            Debug.Log($"Ad: {adSaved}");
            if (adSaved) confirm();
        }
        
        
        rays.DOFade(0, 0.5f).SetUpdate(true);
        
        raysRotation.Kill();
        container.transform.parent.gameObject.SetActive(false);
        topText.transform.parent.gameObject.SetActive(false);
        rays.gameObject.SetActive(false);
        
        yield return new WaitForSeconds(0.1f);
        
        // Stops any tween still on the golden back before forcing it empty. end runs whether or
        // not the ad was watched.
        goldenBack.DOKill();
        goldenBack.fillAmount = 0f;
        end();
    }
}
