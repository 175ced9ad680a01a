using System.Collections;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Plays the particle effects of a bonus scene, each an object named by its path; one-shot effects are removed after a second.
/// </summary>
public class Effects
{
    private readonly Transform parent;

    public Effects(Transform parent)
    {
        this.parent = parent;
    }

    public GameObject Add(string path, PlaybackType type, Transform at)
    {
        GameObject effect = new GameObject(path);
        effect.transform.SetParent(at != null ? at : parent, false);
        if (type == PlaybackType.OneShot)
            Object.Destroy(effect, 1f);
        return effect;
    }

    /// <summary>
    /// An effect with a sprite-sheet part named sprite showing the frames.
    /// </summary>
    public GameObject Mix(string path, PlaybackType type, string sprite, Sprite[] frames, Transform at, Material material)
    {
        GameObject effect = Add(path, type, at);
        new GameObject(sprite, typeof(UnityEngine.UI.Image)).transform.SetParent(effect.transform, false);
        effect.GetComponentInChildren<UnityEngine.UI.Image>().sprite = frames[0];
        return effect;
    }

    /// <summary>
    /// count particles fly from the offset to the target, one a frame.
    /// </summary>
    public IEnumerator Dmg(string path, int count, GameObject target, Vector3 offset, Transform at, Material material, PlaybackType type)
    {
        for (int i = 0; i < count; i++)
        {
            GameObject particle = Add(path, type, at);
            particle.transform.position = parent.position + offset;
            particle.transform.DOMove(target.transform.position, 0.5f);
            yield return null;
        }
    }
}
