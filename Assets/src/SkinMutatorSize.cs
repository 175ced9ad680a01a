using UnityEngine;

/// <summary>
/// Imposter size by level: level 0 keeps the prefab size and has no hat skin; each level above
/// adds a tenth to the scale and brings the glowing hat.
/// </summary>
public class SkinMutatorSize
{
    private readonly int size;

    public SkinMutatorSize(int size)
    {
        this.size = size;
    }

    public void Mutate(Transform transform)
    {
        transform.localScale = Vector3.one * (1f + size / 10f);
    }

    public bool HasHatSkin()
    {
        return size > 0;
    }
}
