/*
 * Shared base for the bonus cutscenes. Start copies the UI, camera and canvas references from the
 * tutorial controller and builds the effects and loot-animation helpers that subclasses use later.
 * Subclasses build their scenes as coroutines from these pieces: coin counting, timed moves of a
 * Transform, camera syncing against the main camera, layer assignment from the bonus camera's
 * culling mask, and a fortune wheel that reports through onEnd. PutIntoCameraLayer writes the
 * layer field, which subclasses read back, so that call must come first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using Random = UnityEngine.Random;

public class BaseBonus : MonoBehaviour
{
    protected TutorialController ui;
    protected Image rays, container;
    protected TextMeshProUGUI ribbonText;
    protected Image ribbon;
    protected TextMeshProUGUI coinText;
    protected TextMeshProUGUI topText;
    protected Image goldenBack;
    protected new Camera camera;
    private Coroutine cameraCoroutine;
    protected GameObject canvas;
    protected static Localization _lang;
    /// <summary>
    /// The field is static, so one lookup of Localization.instance serves every bonus type.
    /// </summary>
    protected static Localization lang => _lang != null ? _lang : (_lang = Localization.instance);
    
    protected LayerMask layer;
    [SerializeField] protected GameObject anchor, portalEffect, coin;
    [SerializeField] protected PlayerMovement playerMovement;
    [SerializeField] protected Transform player;
    [SerializeField] protected Material portalMaterial;
    [SerializeField] protected Mesh portalMesh;
    [SerializeField] protected GestureReceiver gestureReceiver;
    protected Effects effects;
    protected SpriteMap spriteMap = new SpriteMap();
    protected new LootAnimation animation;
    protected DG.Tweening.Sequence wheelTween;
    protected Tween tween;
    protected Action<bool> onEnd;
    internal int puffCount, coinsMoney, launchCoinsCount, levelToLoot;

    /// <summary>
    /// Subclass coroutines read these fields, so Start must have run before a bonus executes.
    /// </summary>
    protected void Start()
    {
        ui = Controller.tutorial;
        rays = ui.rays;
        container = ui.container;
        ribbonText = ui.ribbonText;
        ribbon = ui.ribbon;
        coinText = ui.coinText;
        topText = ui.topText;
        goldenBack = ui.goldenBack;
        camera = ui.camera;
        canvas = ui.canvas;
        effects = new Effects(transform);
        animation = new LootAnimation(coinText) { animator = GetComponentInChildren<Animator>() };
    }

    /// <summary>
    /// The loot counter counts the coins of the scene up to coinsMoney, launching a coin to the counter for each tenth.
    /// </summary>
    protected IEnumerator CountCoins()
    {
        // Each of the ten steps bumps launchCoinsCount and shows one more tenth. Multiplying
        // before dividing keeps small sums from truncating to zero. For coinsMoney 250 the text
        // shows 25, 50, … 250, and the last step always shows the full value.
        for (int i = 1; i <= 10; i++)
        {
            launchCoinsCount++;
            coinText.text = (coinsMoney * i / 10).ToString();
            yield return effects.Dmg("Effects/Coin", 1, coin, Vector3.zero, null, null, PlaybackType.OneShot);
        }
    }

    /// <summary>
    /// A point to look at between straight up from the eye (t = 0) and the target (t = 1).
    /// </summary>
    protected Vector3 GetSmoothLookDir(Vector3 from, Vector3 to, float t)
    {
        // The offset blends from straight up toward the target direction. For example, with from
        // at the origin, to at (2,0,0) and t = 0.5, the result is (1, 0.5, 0).
        return from + Vector3.Lerp(Vector3.up, to - from, t);
    }

    /// <summary>
    /// Fills the golden back behind the loot.
    /// </summary>
    protected Tween AddLootIndicator()
    {
        return DOTween.To(() => goldenBack.fillAmount, x => goldenBack.fillAmount = x, 0.75f, 0.5f);
    }

    /// <summary>
    /// Readies the wheel's next tween, which plays after delay once tween is played.
    /// </summary>
    protected void setNext(float delay)
    {
        // The sequence holds only the delay and starts paused. tween points at the same sequence,
        // and OnTouch kills it through wheelTween.
        wheelTween = DOTween.Sequence().AppendInterval(delay).Pause();
        tween = wheelTween;
    }

    /// <summary>
    /// Plays the animation state, then after time the next one, and calls back.
    /// </summary>
    protected void AddAnimationCallback(string state, string next, float time, TweenCallback callback)
    {
        SwitchAnimation(state);
        DOVirtual.DelayedCall(time, () =>
        {
            SwitchAnimation(next);
            callback();
        });
    }

    protected void SwitchAnimation(string state)
    {
        animation.animator.Play(state);
    }

    /// <summary>
    /// The wheel spins to a prize (or is skipped) and the scene ends.
    /// </summary>
    protected void OnTouch(bool skip = false)
    {
        wheelTween.Kill();
        FortuneWheel wheel = FortuneWheel.Instance;
        if (!skip)
            GameController.Instance.Level.state.fortuneType = wheel.Spin() % 2;
        wheel.Hide();
        onEnd?.Invoke(!skip);
    }

    /// <summary>
    /// Moves Transform toward Target by Step and turns it toward Target by Turn each frame.
    /// </summary>
    public class Track : MonoBehaviour
    {
        public Transform Target, Transform;
        public float Step, Turn;

        private void Update()
        {
            // Step and Turn apply per frame, not per second, so speed follows the frame rate. Turn
            // is the Slerp fraction toward facing the target.
            Transform.position = Vector3.MoveTowards(Transform.position, Target.position, Step);
            Transform.rotation = Quaternion.Slerp(Transform.rotation, Quaternion.LookRotation(Target.position - Transform.position), Turn);
        }
    }

    protected IEnumerator TransformTo(Transform t, Vector3 position, Quaternion rotation, Vector3 scale, float time)
    {
        Vector3 start = t.localPosition,
            end = position,
            startingScale = t.localScale;

        Quaternion startingRotation = t.localRotation;

        float duration = time,
            currentDuration = 0;

        // The loop uses scaled deltaTime. On the last frame the fraction passes 1, and Lerp clamps
        // it, so the Transform lands exactly on the targets. For example, time 1 at 60 fps takes
        // about 60 frames.
        while (currentDuration <= duration)
        {
            currentDuration += Time.deltaTime;
            t.localPosition = Vector3.Lerp(start, end, currentDuration / duration);
            t.localRotation = Quaternion.Lerp(startingRotation, rotation, currentDuration / duration);
            t.localScale = Vector3.Lerp(startingScale, scale, currentDuration / duration);
            yield return null;
        }
    }
    
    protected IEnumerator TransformTo(Transform t, Vector3 position, Vector3 scale, float time)
    {
        Vector3 start = t.localPosition,
            end = position,
            startingScale = t.localScale;

        float duration = time,
            currentDuration = 0;

        while (currentDuration <= duration)
        {
            currentDuration += Time.deltaTime;
            t.localPosition = Vector3.Lerp(start, end, currentDuration / duration);
            t.localScale = Vector3.Lerp(startingScale, scale, currentDuration / duration);
            yield return null;
        }
    }

    protected IEnumerator TransformTo(Transform t, Vector3 scale, float time)
    {
        Vector3 startingScale = t.localScale;

        float duration = time,
            currentDuration = 0;

        while (currentDuration <= duration)
        {
            currentDuration += Time.deltaTime;
            t.localScale = Vector3.Lerp(startingScale, scale, currentDuration / duration);
            yield return null;
        }
    }
    
    protected void SyncCameras()
    {
        var main = Camera.main;
        // The bonus camera copies the main camera's pose, raised 1.8 units, with a fixed 60° field
        // of view; the building lighting is then synced to it.
        camera.transform.position = new Vector3(main.transform.position.x, main.transform.position.y + 1.8f,
            main.transform.position.z);
        camera.transform.rotation = main.transform.rotation;
        camera.transform.localScale = main.transform.localScale;
        camera.fieldOfView = 60f;

        BuildingsLightning.instance.Sync(camera);
    }

    protected void SyncFullCameras()
    {
        var main = Camera.main;
        // An exact pose copy; unlike SyncCameras, the field of view is left unchanged.
        camera.transform.position = main.transform.position;
        camera.transform.rotation = main.transform.rotation;
        camera.transform.localScale = main.transform.localScale;
        
        BuildingsLightning.instance.Sync(camera);
    }

    protected void ForwardMainCamera()
    {
        // Stopping the previous run first keeps at most one of these coroutines going on this
        // object.
        if (cameraCoroutine != null) StopCoroutine(cameraCoroutine);
        cameraCoroutine = StartCoroutine(ForwardCamera());
    }
    
    protected void StopForwardMainCamera()
    {
        Debug.Log("Try to stop coroutine!");
        if (cameraCoroutine != null) StopCoroutine(cameraCoroutine);
        GameObject invis = new GameObject();
        // The new GameObject sits at the origin with no rotation, so the camera eases over 0.5 s
        // to zero rotation and zero local position. The object is destroyed once its values have
        // been read.
        camera.transform.DORotate(invis.transform.eulerAngles, 0.5f);
        camera.transform.DOLocalMove(invis.transform.localPosition, 0.5f);
        Destroy(invis);
    }

    private IEnumerator ForwardCamera()
    {
        BuildingsLightning.instance.Add(camera);
        yield break;
    }

    protected LayerMask PutIntoCameraLayer(GameObject g)
    {
        layer = camera.cullingMask;
        // The culling mask is a bitmask, and log base 2 turns a single-bit mask into its layer
        // index: 256 (1 << 8) gives layer 8. The mask is also kept in the layer field.
        g.SetLayerRecursively(Mathf.RoundToInt(Mathf.Log(layer.value, 2)));
        return layer;
    }

    protected void SetShadows(GameObject o, bool enable)
    {
        // GetComponentsInChildren is called without includeInactive, so only active renderers
        // change.
        foreach (Renderer renderer in o.GetComponentsInChildren<Renderer>())
        {
            if (enable)
            {
                renderer.receiveShadows = true;
                renderer.shadowCastingMode = ShadowCastingMode.On;
            }
            else
            {
                renderer.receiveShadows = false;
                renderer.shadowCastingMode = ShadowCastingMode.Off;
            }
        }
    }
}
