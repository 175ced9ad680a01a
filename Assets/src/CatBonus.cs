/*
 * Plays the cat bonus cutscene as one coroutine. It clones the cage, shows a frozen copy of the
 * current cat in the old cage and builds the new cat under the clone. Once the bonus camera is
 * limited to layer 8, every later PutIntoCameraLayer call places objects on that layer. The scene
 * hides the old cage, fires particles and golden tweens and flies the new cat upward. Finally it
 * hands the old cat to the scene's cat cage, destroys the temporary objects, resets the floors'
 * golden backs and calls end(true).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class CatBonus : BaseBonus
{
    [SerializeField]
    private GameObject cagePrefab, catPrefab;

    [SerializeField]
    private Color backColor;

    public IEnumerator Execute(GameObject oldCage, CharacterInfo catInfo, int level, Action<bool> end)
    {
        GameObject cage = GameObject.Instantiate(cagePrefab, oldCage.transform.position, oldCage.transform.rotation);
        cage.transform.Reverse(true);
        // The clone keeps the old cage's pose at 60% of its scale.
        cage.transform.localScale = oldCage.transform.localScale.Multiply(0.6f);
        
        PutIntoCameraLayer(cage);
        
        // Child 6 of the old cage holds the copy, and disabling its Animator and CatCage keeps it
        // still.
        GameObject oldCat = Instantiate(catInfo.prefab, oldCage.transform.GetChild(6));
        oldCat.GetComponent<Animator>().enabled = false;
        
        CatCage oldCatCage = oldCat.GetComponent<CatCage>();
        oldCatCage.enabled = false;
        var subInfo = catInfo.SubInformation[level];

        oldCatCage.gravity = false;
        oldCatCage.moveCoroutine = StartCoroutine(oldCatCage.StopMoveCoroutine());
        // Only cats with a second name have two variants. prefab[0] shows for a male main sex and
        // prefab[1] for a female one, whose weapon is removed.
        if (subInfo.SecondName != null)
        {
            bool mainSex = subInfo.MainSex == Gender.Male;
            oldCatCage.prefab[0].SetActive(mainSex);
            oldCatCage.prefab[1].SetActive(!mainSex);

            if(!mainSex)
                oldCatCage.prefab[1].GetComponent<GirlCat>().DestroyWeapon();
        }

        oldCat.transform.Reverse(true);
        oldCat.transform.localPosition = new Vector3(0f, 0.8f, 0f);
        oldCat.transform.localEulerAngles = new Vector3(0f, -90f, 0f);
        oldCat.transform.localScale = new Vector3(3f, 3f, 3f);
        PutIntoCameraLayer(oldCat);

        var fakeCage = new GameObject();
        fakeCage.transform.SetParent(cage.transform);
        fakeCage.transform.localPosition = new Vector3(0, -1.54f, 2.42f);
        // The new cat hangs under an empty offset object inside the cage.
        var cat = subInfo.gameObject;
        var newCat = Instantiate(cat, fakeCage.transform);
        newCat.transform.localScale = new Vector3(0.02f, 0.02f, 0.02f);
        newCat.gameObject.SetActive(true);
        var catGirl = newCat.GetComponent<GirlCat>();
        if (catGirl) catGirl.WeaponsActivity(false);

        newCat.transform.localRotation = Quaternion.identity;
        
        newCat.GetComponent<Animator>().speed = 0;
        PutIntoCameraLayer(newCat);
        // Layer 8 is set by hand because the call above read the camera mask before it is narrowed
        // below.
        newCat.layer = 8;

        yield return null;

        SyncFullCameras();
        // From here the bonus camera renders only layer 8. PutIntoCameraLayer reads this mask, so
        // objects placed later also land on layer 8.
        camera.cullingMask = 1 << 8;

        var fakeCameraPosition = new GameObject().transform;
        fakeCameraPosition.SetParent(camera.transform);
        fakeCameraPosition.localPosition = Vector3.zero;

        // This is not awaited: the camera drifts to local (0, 2.5, 0) over 15 s while the scene
        // goes on.
        StartCoroutine(TransformTo(camera.transform, new Vector3(0, 2.5f, 0), Quaternion.identity, new Vector3(1, 1, 1), 15f));

        yield return null;

        // Every old cage renderer except child 5's gets a fully transparent base colour. The last
        // renderer then takes backColor and is reused later as the backdrop.
        var cageRenderers = oldCage.GetComponentsInChildren<MeshRenderer>();
        for(int i = 0; i < cageRenderers.Length; i++)
        {
            if (cageRenderers[i].gameObject == oldCage.transform.GetChild(5).gameObject) continue;
            cageRenderers[i].material.SetColor("_BaseColor", new Color(0, 0, 0, 0)); 
        }
        cageRenderers[cageRenderers.Length - 1].material.SetColor("_BaseColor", backColor);

        yield return null;
        
        // AngleAxis normalizes (0, 180, 0) to the up axis, so this adds a 5° turn about y.
        newCat.transform.localRotation = newCat.transform.localRotation.multiplyQuaternion(Quaternion.AngleAxis(5, new Vector3(0, 180, 0)));
        GameObject invis = new GameObject();
        invis.transform.parent = newCat.transform;
        invis.transform.position = new Vector3(0, -0.8f, 0);
        
        yield return new WaitForSeconds(1);
        newCat.transform.localPosition = new Vector3(-1.56f, 0.82f, 0f);
        newCat.transform.localRotation = invis.transform.rotation;
        Destroy(invis);

        // Colour, emission shape and sound clip are all set before the object is activated after
        // the 0.05 s wait.
        var catBoomParticles = Instantiate(Scene.scene.mainParticleSystemPrefab, cage.transform);
        
        PutIntoCameraLayer(catBoomParticles.gameObject);
        catBoomParticles.transform.localPosition = new Vector3(-20, 2.325f, 0f);
        var main = catBoomParticles.main;
        main.startColor = ParticleSystemColors.instance.catColor;
        
        var shape = catBoomParticles.shape;
        shape.rotation = new Vector3(-200f, 20f, -140);


        catBoomParticles.GetComponent<AudioSource>().clip = catInfo.Boom;
        
        yield return new WaitForSeconds(0.05f);
        
        catBoomParticles.gameObject.SetActive(true);

        // Tweens with id "golden" start now, and when the 50 s spin completes they jump to their
        // 100 s position.
        DOTween.Play("golden");

        newCat.transform.DOLocalMove(Vector3.up * 12.95f, 50f);
        newCat.transform.DOLocalRotate(
            new Vector3(0f, 360f + newCat.transform.localEulerAngles.y, -90f), 50f).OnComplete(() => DOTween.Goto("golden", 100));
        
        cage.transform.DORotateQuaternion(cage.transform.localRotation.multiplyQuaternion(Quaternion.Euler(-10, 0, 0)), 5f);
        newCat.GetComponent<Animator>().SetBool("boom", true);
        // Ten more bursts appear at random integer offsets from the first. Integer Random.Range
        // excludes the top, so x runs −5..9, y −10..19 and z −10..14.
        for (int i = 0; i < 10; i++)
        {
            var particle = GameObject.Instantiate(Scene.scene.mainParticleSystemPrefab, cage.transform);
            PutIntoCameraLayer(particle.gameObject);
            particle.transform.localPosition = catBoomParticles.transform.localPosition + new Vector3(Random.Range(-5, 10), Random.Range(-10, 20), Random.Range(-10, 15));
            particle.transform.localEulerAngles = new Vector3(0f, 90f, 180f);
            particle.GetComponent<HeavenlyEffect>().number = Random.Range(0f, 20f);
        }
        
        yield return new WaitForSeconds(0.25f);

        // GetComponentsInChildren lists the object's own components first, so this is newCat's own
        // Animator.
        var anim = newCat.GetComponentsInChildren<Animator>()[0];
        
        GameObject body = new GameObject();

        // The pivot goes to newCat's local position read as a world point. Reparenting keeps
        // newCat's world pose, and the pivot then turns to zero rotation over 30 s.
        body.transform.position = newCat.transform.localPosition;
        body.transform.rotation = newCat.transform.rotation;
        newCat.transform.SetParent(body.transform);
        PutIntoCameraLayer(body);
        
        // The backdrop now uses the scene's material object itself, so the 1 s fade to 90% black
        // changes that material wherever it is used.
        Material currentMaterial = Scene.scene.timersMaterial;
        var backdrop = cageRenderers[cageRenderers.Length - 1];
        backdrop.material = currentMaterial;
        var originalColor = currentMaterial.color;
        
        Tween goldenBackTween = DOTween.To(()=> originalColor, x=> currentMaterial.color = x, new Color(0, 0, 0, 0.9f), 1f);

        body.transform.DORotate(new Vector3(0f, 0f, 0f), 30f);

        yield return new WaitForSeconds(1f);

        newCat.transform.localPosition = new Vector3(0f, 1.6f, 0);
        newCat.transform.localEulerAngles = new Vector3(0, 90, 0);
        // Names are compared in upper case, so case does not matter. JUDO and male ROBO get scale
        // 0.072 (2 × 0.036). King cats and two-variant cats hide the variant that does not match
        // MainSex, then scale and lift the one kept.
        if(catInfo.Name.ToUpper() == "JUDO")
            newCat.transform.localScale = new Vector3(2f, 2f, 2f) * 0.036f;
        else if(catInfo.Name.ToUpper() == "ROBO" && subInfo.MainSex == Gender.Male)
            newCat.transform.localScale = new Vector3(2f, 2f, 2f) * 0.036f;
        else if(catInfo is KingCatInfo king)
        {
            if (subInfo.MainSex == Gender.Male)
            {
                newCat.GetComponent<KingCat>().prefab[1].SetActive(false);
                GameObject catPrefab = newCat.GetComponent<KingCat>().prefab[0];
                catPrefab.transform.localScale = new Vector3(1.05f, 1.05f, 1.05f) * 0.036f;
                catPrefab.transform.localPosition = new Vector3(0, 1.38f, 0);
            }
            else
            {
                newCat.GetComponent<KingCat>().prefab[0].SetActive(false);
                GameObject catPrefab = newCat.GetComponent<KingCat>().prefab[1];
                catPrefab.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f) * 0.036f;
                catPrefab.transform.localPosition = new Vector3(0, 1.25f, 0);
            }
        }
        else if(subInfo.SecondName != null)
        {
            newCat.GetComponent<MultipleCat>().prefab[subInfo.MainSex == Gender.Male ? 1 : 0].SetActive(false);
            GameObject catPrefab = newCat.GetComponent<MultipleCat>().prefab[subInfo.MainSex == Gender.Male ? 0 : 1];
            
            newCat.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
            newCat.transform.localPosition = new Vector3(0f, 0.11f, 0.92f);
            newCat.transform.localScale = new Vector3(0.007f, 0.007f, 0.007f);
            catPrefab.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            catPrefab.transform.localPosition = new Vector3(0, 1.5f, 0);
        }
        anim.SetBool("EYES", true);
        PutIntoCameraLayer(newCat);
        newCat.layer = 8;

        yield return new WaitForSeconds(1f);

        cage.transform.localScale = Vector3.one;
        // The nested coroutine is awaited: the cage, reset to unit scale, turns back 10° about x
        // over 5 s.
        yield return TransformTo(cage.transform, cage.transform.localPosition, cage.transform.localRotation * Quaternion.Euler(10, 0, 0),
            new Vector3(1, 1, 1), 5);

        // This y, taken before the 10 s climb to (0, 23, 0), becomes start in the loop below.
        var position = newCat.transform.localPosition;
        yield return TransformTo(newCat.transform, new Vector3(0, 23, 0), Quaternion.Euler(0, 0, -90),
            new Vector3(2, 2, 2) * 0.036f,
            10);

        // For 20 s of scaled time, each frame adds y + 23 to the height and spins the cat by −y
        // degrees about z. Example: start 1.6 and time 1 give height 12.5 + 0.016 × (−0.6) ≈ 12.49
        // and y ≈ 249.8, a rise of about 272.8 that frame.
        float maxY = 25, speed = 0.016f, start = position.y, time = 0;

        while(time < 20)
        {
            time += Time.deltaTime;
            float height = maxY / 2 + speed * (time - start);
            float y = height * 20;
            newCat.transform.localPosition += new Vector3(Mathf.Sin(time) * 0.1f, y + 23, 0);
            newCat.transform.localRotation = newCat.transform.localRotation.multiplyQuaternion(Quaternion.Euler(0, 0, -y));
            yield return null;
        }
        yield return null;
        Destroy(body);
        // The frozen old cat moves into the scene's cat cage at 8× scale and becomes the scene's
        // cat template.
        oldCat.transform.SetParent(Scene.scene.catCage.transform);
        oldCat.transform.localPosition = new Vector3(0f, 0.95f, 0f);
        oldCat.transform.localScale = new Vector3(8f, 8f, 8f);
        Scene.scene.m_PS.Stop();
        Destroy(Scene.scene.m_PS.gameObject);
        Scene.scene.manyFleasPrefab.Stop();
        Destroy(Scene.scene.manyFleasPrefab.gameObject);
        Destroy(catBoomParticles.gameObject);
        Scene.scene.catTemplate = oldCat;
        // The second ScaleChange under the cage becomes the scene's bonus cat controller and is
        // set to scale to 1.2.
        Scene.scene.bonusCatController = cage.GetComponentsInChildren<ScaleChange>()[1];
        Scene.scene.bonusCatController.scale = new Vector3(1.2f, 1.2f, 1.2f);
        Scene.scene.bonusCatController.Change();
        
        Scene.scene.ForwardMainCamera();

        Scene.scene.Low();
        Scene.scene.RenderSettingsHerbarium();
        
        

        Destroy(backdrop.gameObject);
        if (oldCage) Destroy(oldCage);
        Destroy(newCat.gameObject);
        
        // Each floor's golden back loses its parent's Image, moves under the floors collider's
        // golden back and empties over 0.5 s. After that, the new parent's first child is
        // destroyed.
        FloorView[] toDestroy = FindObjectsOfType<FloorView>();
        Scene.scene.ReturnShop = ReturnShop.None;
        foreach (FloorView floors in toDestroy)
        {
            floors.GoldenBack.transform.parent.GetComponent<Image>().enabled = false;
            floors.GoldenBack.parent = Scene.scene.floorsCollider.GoldenBack;
            floors.GoldenBack.DOFillAmount(0, 0.5f).OnComplete(() =>
                Destroy(floors.GoldenBack.parent.GetChild(0).gameObject));
            var col = floors.Image.color;
            col.a = 3f;
            floors.Image.color = col;
        }
        Scene.scene.floorsCollider.goldenBackTween.Kill();
        
        // end(true) runs only after this last wait and the cage's destruction.
        yield return new WaitForSeconds(1f);
        Destroy(cage);
        end(true);
    }
}
