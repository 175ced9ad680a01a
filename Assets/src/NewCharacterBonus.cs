/*
 * Plays a character-unlock scene: after a delay it stops the player, silences audio and spawns an
 * NPC at the anchor. A tween chain spins the player, lifts and turns it towards the anchor, draws
 * it to the anchor's x and z and then shows the anchor. Meanwhile the coroutine waits and builds a
 * flat mesh portal there. Audio is restored and end is called, and the portal is removed three
 * seconds later.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class NewCharacterBonus : BaseBonus
{
	[SerializeField]
    private GameObject npcPrefab;

    public IEnumerator Execute(CharacterInfo character, int level, Action end)
    {
        if (GameController.Instance.BonusShowOnTheScreen)
        {
            yield return new WaitForSeconds(5f);
            
        } 
        else
        {
            yield return new WaitForSeconds(2f);
        }
        UIController.Instance.bonusButton.gameObject.SetActive(false);
        this.playerMovement.StopMovingImmediatly();
        var audioListener = Camera.main.GetComponent<AudioListener>();
        // An AudioListener is added if the camera has none. The global volume is then set to 0
        // until the scene ends.
        if (audioListener == null) audioListener = Camera.main.gameObject.AddComponent<AudioListener>();
        if (audioListener != null) AudioListener.volume = 0;

        var enderdude = Instantiate<GameObject>(this.npcPrefab, this.anchor.transform.position, Quaternion.Euler(0, 180, 0));

        yield return new WaitForSeconds(3);
        // The getter gives the start value, so x eases from 20 to 2 over 0.8 s: the player rolls
        // at x degrees per second and the NPC turns at half that about y.
        DOTween.To(() => 20f, delegate (float x)
        {
            this.playerMovement.transform.Rotate(0f, 0f, x * Time.deltaTime);
            enderdude.transform.Rotate(0, x * Time.deltaTime * .5f, 0);
        }, 2f, 0.8f).OnComplete(delegate
        {
            this.playerMovement.transform.LookAt(this.anchor.transform.position);
            DOTween.To(() => 1f, delegate (float x)
            {
                this.playerMovement.transform.LookAt(this.anchor.transform.position);
            }, 2f, 0.8f);
            // Target height is the anchor's height.
            DOTween.Sequence().Append(this.playerMovement.transform.DOMoveY(this.anchor.transform.position.y, 0.8f)).Insert(0f, this.playerMovement.transform.DORotate(this.anchor.transform.eulerAngles, 0.8f, RotateMode.WorldAxisAdd)).OnComplete(delegate
            {
                // x eases from 1 to 0, so each frame's pull towards the anchor's x and z gets
                // weaker; the anchor is shown when this last stage ends.
                DOTween.To(() => 1f, delegate (float x)
                {
                    this.playerMovement.transform.LookAt(this.GetSmoothLookDir(this.playerMovement.transform.position, this.anchor.transform.position, x));
                    this.playerMovement.transform.Rotate(0f, 0f, 360f * Math.Min(3f, Math.Abs(this.anchor.transform.eulerAngles.z - this.playerMovement.transform.eulerAngles.z)) * Time.deltaTime);
                    this.playerMovement.transform.position = Vector3.Lerp(this.playerMovement.transform.position, new Vector3(this.anchor.transform.position.x, this.playerMovement.transform.position.y, this.anchor.transform.position.z), x);
                }, 0f, 0.8f).OnComplete(delegate
                {
                    this.anchor.SetActive(true);
                });
            });
        });

        // The chain's stages take 2.4 s in total, so they have finished before the portal is built
        // four seconds after the chain started.
        yield return new WaitForSeconds(2f);
        this.effects.Add("Effects/PortalParticles", PlaybackType.OneShot, null);
        yield return new WaitForSeconds(2f);

        GameObject portal = new GameObject("Portal");
        portal.transform.position = this.anchor.transform.position;
        MeshFilter meshFilter = portal.AddComponent<MeshFilter>();
        portal.AddComponent<MeshRenderer>().material = this.portalMaterial;
        meshFilter.mesh = this.portalMesh;
        var portalScale = 10f;
        // A z scale of 0.001 flattens the portal mesh into a 10 by 10 sheet.
        portal.transform.localScale = new Vector3(portalScale, portalScale, 0.001f);
        yield return new WaitForSeconds(3f);

        DOTween.To(() => 1f, delegate (float x)
        {
            this.playerMovement.transform.LookAt(this.anchor.transform.position);
        }, 2f, 0.8f);

        AudioListener.volume = 1;
        if (end != null)
            end();

        // The delayed Destroy removes the portal three seconds after end has been called.
        Destroy(portal, 3f);
    	yield break;
    }
}
