/*
 * Runs a portal scene around the player: after a delay it stops movement, points the camera at the
 * anchor, and turns off gravity, camera smoothing and movement so that only the tweens move the
 * controller. A spin tween chain runs alongside the coroutine while it places a particle effect
 * and a mesh portal and then shrinks them away. The last callback turns back on what was turned
 * off and restores the saved yaw and height. The scene ends by crediting a random coin amount and
 * calling end with true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.App.Scripts.Model;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class EndPortalBonus : BaseBonus
{
    private CameraForwardSmooth cameraSmooth;
    [SerializeField]
    private Mesh frameEye;
    [SerializeField]
    private GameObject npcPrefab;
    [SerializeField]
    private Mesh portalMesh;
    [SerializeField]
    private Material portalMaterial;

    private void Awake()
    {
        // Camera.main must carry a CameraForwardSmooth; the scene changes its offsets and its
        // enabled state.
        this.cameraSmooth = Camera.main.GetComponent<CameraForwardSmooth>();
    }

    public IEnumerator Execute(List<GameObject> list, BlockInfo info, GameObject anchor, CharacterInfo character, int level, Action<bool> end)
    {
        if (GameController.Instance.BonusShowOnTheScreen)
        {
            yield return new WaitForSeconds(5f);
            
        } else
        {
            yield return new WaitForSeconds(2f);
        }
        this.anchor = anchor;
        this.anchor.SetActive(true);
        this.playerMovement.StopInputWalking();
        this.playerMovement.StopRunning();
        Transform cam = Camera.main.transform;
        cam.transform.LookAt(anchor.transform);
        // The smoothing component takes the camera's new local position and forward; its offset is
        // rebuilt from this localOffset at the end.
        this.cameraSmooth.localOffset = cam.transform.localPosition;
        this.cameraSmooth.forward = cam.transform.forward;
        var characterAnimation = playerMovement.transform.GetChild(0).GetComponent<Animation>();

        Controller.ambient.TurnDown();

        // These are read before anything moves; the final callback puts this height and yaw back.
        UnityEngine.Vector3 startLookAt = playerMovement.transform.position;
        float startYaw = playerMovement._controller.transform.eulerAngles.y;

        yield return new WaitForSeconds(0.4f);

        float startZRot = this.playerMovement.transform.eulerAngles.z;
        this.playerMovement.UseGravity(false);
        this.cameraSmooth.enabled = false;
        this.playerMovement.enabled = false;
        playerMovement._controller.transform.rotation = Quaternion.identity;
        // The NPC appears above the anchor at height 40, turned 180 degrees about y.
        UnityEngine.GameObject enderdude = UnityEngine.Object.Instantiate(this.npcPrefab, new Vector3(this.anchor.transform.position.x, 40f, this.anchor.transform.position.z), Quaternion.Euler(0, 180, 0));

        int rotation = 360 * 3;

        bool isRotated = false;

        // The tweened value is not read; the tween serves as a per-frame callback for 0.8 s. This
        // stage and the stages chained after it take 2.4 s, while the coroutine moves on after 2
        // s.
        DOTween.To(() => 1, delegate (float x)
        {
            this.playerMovement._controller.transform.Rotate(0f, 0f, 70f * Time.deltaTime);
            enderdude.transform.Rotate(0f, 70f * Time.deltaTime, 0f);
            float minAccel = 3f;
            float angle = Quaternion.Angle(this.anchor.transform.rotation, this.playerMovement._controller.transform.rotation);
            if (!isRotated)
            {
                    
                // On the first frame rotation becomes (360 − angle) + 720 + |z − 360|; example:
                // angle 30 and z 1.4 give 330 + 720 + 358.6, stored as 1408.
                float remainingAngle = 360f - angle;
                float zTilt = Math.Abs(this.playerMovement._controller.transform.eulerAngles.z - 360);
                rotation = (int)((remainingAngle + 360* 2) + zTilt);
                isRotated = true;
            }
            // accel stays clamped at 255 while rotation is at least about 49.5, giving a clip time
            // of 2 × 252 / 1077 ≈ 0.47; as rotation falls to 0 the clip time falls to 0.
            float accel = Mathf.Clamp(rotation / (0.097f*2), 0f, 255f);
            float time = Mathf.Lerp(0, 2f, Mathf.InverseLerp(minAccel, 360f*3, accel));

            if (characterAnimation.isPlaying == false)
                characterAnimation.Play();
            characterAnimation[characterAnimation.clip.name].time = time;

            this.playerMovement._controller.transform.LookAt(enderdude.transform.position);

            // Volume is 1 with the NPC at the anchor's height plus 10 and 0 with it at the
            // controller's height.
            AudioListener.volume = Mathf.Lerp(1f, 0f,
                Mathf.InverseLerp(this.anchor.transform.position.y + 10f, playerMovement._controller.transform.position.y, enderdude.transform.position.y));
            // For frame times under one second the factor is 1, so rotation drops by 210 per frame
            // down to 0; 1408 reaches 0 on the seventh frame.
            rotation -= ((int)Time.deltaTime / 100 +1)  * 70*3;
            if (rotation < 0)
                rotation = 0;
        }, 2f, 0.8f).OnComplete(delegate
        {
            Vector3 position = playerMovement._controller.transform.position;
            DOTween.To(() => 1, delegate (float x)
            {
                this.playerMovement._controller.transform.LookAt(this.anchor.transform.TransformPoint(0f, -position.y + playerMovement._controller.transform.position.y, 0f));
            }, 2f, 0.8f);
            // Over 0.8 s the controller rises by the anchor's height times 100 above its saved
            // height, while WorldAxisAdd adds the anchor's x angle and the controller's own y
            // angle to its rotation.
            DOTween.Sequence().Append(this.playerMovement._controller.transform.DOMoveY(this.anchor.transform.position.y * 100f + position.y, 0.8f)).Insert(0f, this.playerMovement._controller.transform.DORotate(new Vector3(this.anchor.transform.eulerAngles.x, this.playerMovement._controller.transform.eulerAngles.y, 0f), 0.8f, RotateMode.WorldAxisAdd)).OnComplete(delegate
            {
                // x eases from 1 to 0 here, so the pull towards the anchor's x and z times 100
                // weakens over the tween; the clip stays pinned at time 1.
                DOTween.To(() => 1f, delegate (float x)
                {
                    this.playerMovement._controller.transform.LookAt(this.GetSmoothLookDir(this.playerMovement._controller.transform.position, this.anchor.transform.position, x));
                    this.playerMovement._controller.transform.Rotate(0f, 0f, 360f * Math.Min(3f, Math.Abs(this.anchor.transform.eulerAngles.z - this.playerMovement._controller.transform.eulerAngles.z)) * Time.deltaTime);
                    this.playerMovement._controller.transform.position = Vector3.Lerp(this.playerMovement._controller.transform.position, new Vector3(this.anchor.transform.position.x * 100f, this.playerMovement._controller.transform.position.y, this.anchor.transform.position.z * 100f), x);
                    characterAnimation[characterAnimation.clip.name].time = 1;
                }, 0f, 0.8f);
            });
        });
        if (GameController.Instance.settings.vibrationEnabled) Handheld.Vibrate();

        // Scaling by (1, 0, 1) zeroes y, so the effect sits at the controller's x and z at height
        // 0; the portal below is placed the same way.
        this.portalEffect.transform.position = Vector3.Scale(this.playerMovement._controller.transform.position + Vector3.up * 100f, Vector3.right + Vector3.forward);
        this.portalEffect.SetActive(true);
        this.effects.Add("Effects/PortalParticles", PlaybackType.OneShot, null);
        yield return new WaitForSeconds(2f);

        GameObject portal = new GameObject("Portal");
        portal.transform.position = Vector3.Scale(this.playerMovement._controller.transform.position + Vector3.up * 100f, Vector3.right + Vector3.forward);
        portal.transform.localScale = Vector3.one * 30;
        MeshFilter meshFilter = portal.AddComponent<MeshFilter>();
        portal.AddComponent<MeshRenderer>().material = this.portalMaterial;
        meshFilter.mesh = this.portalMesh;
        yield return new WaitForSeconds(2f);

        // The value runs from the effect's current x scale to 4 over 0.8 s and is passed to
        // GetSmoothLookDir each frame.
        DOTween.To(() => this.portalEffect.transform.localScale.x, delegate (float x)
        {
            this.playerMovement._controller.transform.LookAt(this.GetSmoothLookDir(this.playerMovement._controller.transform.position, this.anchor.transform.position, x));
        }, 4f, 0.8f);

        if (GameController.Instance.settings.vibrationEnabled) Handheld.Vibrate();
        yield return new WaitForSeconds(2.5f);

        portalEffect.transform.DOScale(0f, 1f).SetEase(Ease.InOutSine);
        portal.transform.DORotate(this.anchor.transform.eulerAngles, 1f, RotateMode.FastBeyond360).OnComplete(delegate
        {
            UnityEngine.Object.Destroy(portal);
            // After the shrink to 0 the scale is set back to 6, so the effect is not left at zero
            // size.
            this.portalEffect.transform.localScale = Vector3.one * 6f;
            this.portalEffect.SetActive(false);
            this.playerMovement.ResumeRunning();
            this.playerMovement.UseGravity(true);
            this.cameraSmooth.enabled = true;
            this.playerMovement.enabled = true;
            this.anchor.SetActive(false);
            AudioListener.volume = 1f;
            this.cameraSmooth.offset = this.cameraSmooth.localOffset - this.playerMovement.transform.localPosition;
            // The body turns back to the yaw it had before the scene.
            this.playerMovement._controller.transform.rotation = Quaternion.Euler(0, startYaw, 0);
            // Only y goes back to the saved value; x and z stay where the scene left the player.
            this.playerMovement.transform.position = new UnityEngine.Vector3(
                playerMovement.transform.position.x,
                startLookAt.y,
                playerMovement.transform.position.z);
        });

        yield return new WaitForSeconds(2f);

        if (GameController.Instance.BonusShowOnTheScreen)
        {
            yield return new WaitForSeconds(2.0f);
        }
        else
        {
            Controller.sound.PlayTaDa();
        }
        int coinAmount = UnityEngine.Random.Range(30, 200);
        this.coinsMoney = coinAmount;
        if (FortuneWheel.Instance != null )
            FortuneWheel.Instance.Hide();
        yield return this.effects.Dmg("Effects/NewGoldParticles", 25, this.coin, Vector3.up * 2f, null, null, PlaybackType.OneShot);
        yield return this.CountCoins();
        GameController.Instance.money += coinAmount;

        if (end != null)
        {
            end(true);
        }

        // The ambient sound turned down at the start comes back only after end has run.
        Controller.ambient.TurnUp();

        yield break;
    }
}
