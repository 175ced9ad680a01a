/*
 * Shows a drone bonus in the same steps as the chest bonus. The caller's drone spawns at zero
 * scale on the bonus camera's layer and grows into place. The sum and rays then appear and the
 * drone pulses before the button panel opens. A free drone confirms on the press and a paid one
 * only after a rewarded ad; end runs on both paths once the UI is hidden.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Random = UnityEngine.Random;

public class DroneBonus : BaseBonus
{
    public IEnumerator Execute(GameObject drone, Action confirm, Action end, string sum, bool free)
    {
        // This fill runs on unscaled time, so it plays even with timeScale 0.
        DOTween.To(() => goldenBack.fillAmount, x => goldenBack.fillAmount = x, 0.75f, 0.5f).SetUpdate(true);

        // Sets the layer field first, because the drone's layer a few lines down is computed from
        // it.
        PutIntoCameraLayer(camera.transform.GetChild(3).gameObject);
        
        ribbonText.text = lang["bonus_revealed"];
        ribbonText.font = lang.bonusFont;
        
        var bonus = Instantiate(drone, transform);
        bonus.transform.position = new Vector3(0, 0.1f, 0);
        // Starting at zero scale lets the move below grow the drone to 0.345 (69 × 0.005). Over
        // the same 1 s it slides to local (2.35, 0, 0) and turns 90° about y.
        bonus.transform.localScale = new Vector3(0, 0, 0f);
        bonus.SetLayerRecursively(Mathf.RoundToInt(Mathf.Log(layer.value, 2)));

        // With the tutorial variant of the UI, the canvas is rebuilt and the wait is 5 s instead
        // of 1.5 s.
        if(ui is TutorialController.Bonus)
        {
            Canvas.ForceUpdateCanvases();
            yield return new WaitForSeconds(5f);
        }
        else
            yield return new WaitForSeconds(1.5f);
        StartCoroutine(TransformTo(bonus.transform, new Vector3(2.35f, 0f, 0f), Quaternion.Euler(0f, 90f, 0f), new Vector3(69f, 69f, 69f)* 0.005f, 1f));
        yield return new WaitForSeconds(1f);

        PutIntoCameraLayer(topText.transform.parent.gameObject);
        topText.transform.parent.gameObject.SetActive(true);
        topText.text = $"{sum} {lang["coins"]}!";
        
        // An endless linear spin, 15 s per turn on unscaled time, which is killed when the panel
        // closes.
        var raysRotation = rays.rectTransform
            .DORotate(new Vector3(0, 0, 360), 15f, RotateMode.FastBeyond360);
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
        
        // Pulses from the grown scale to 125% and back, each half taking 0.5 s.
        var localScale = bonus.transform.localScale;
        StartCoroutine(TransformTo(bonus.transform, localScale * 1.25f, 0.5f));
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(TransformTo(bonus.transform, localScale, 0.5f));

        yield return new WaitForSeconds(0.5f);
        container.transform.Find("OkButton").GetComponent<Collider2D>().enabled = free;
        container.transform.Find("AdButton").GetComponent<Collider2D>().enabled = !free;

        container.transform.parent.gameObject.SetActive(true);
        StartCoroutine(TransformTo(container.transform, new Vector3(0, 0, 0.1f), container.transform.localScale, 1f));

        // Waits for a press on the free path and a release on the ad path; the tap goes to the
        // one button that is clickable.
        while (!(free ? Input.GetMouseButtonDown(0) : Input.GetMouseButtonUp(0)))
            yield return null;
        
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
            Ad.PlayReward(AdPlacement.DRONE, (r) => {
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
        
        // Stops tweens on the golden back and forces it empty before signalling the end.
        goldenBack.DOKill();
        goldenBack.fillAmount = 0f;
        end();
    }
}
