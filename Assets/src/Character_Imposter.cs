using UnityEngine;

/// <summary>
/// An imposter: its hat and body meshes come from the given parts, its size from its level, its
/// skins from SkinsController (the hat skin on the head, the named imposter skin on the body).
/// </summary>
public class Character_Imposter : Character
{
    public int size;
    public GameObject HatPrefab;
    public GameObject BodyPrefab;

    public Character_Imposter(string name, GameObject body, GameObject hat, int size)
    {
        BodyPrefab = body;
        HatPrefab = hat;
        this.size = size;
        var skins = Controller.skins;
        HeadMaterial = skins.GetImposterHatSkin();
        BodyMaterial = MagnetMaterial = skins.GetImposterSkin(name);
    }
}
