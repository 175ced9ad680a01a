using UnityEngine;

/// <summary>
/// The female cat model and its weapon.
/// </summary>
public class GirlCat : MonoBehaviour
{
    [SerializeField]
    private GameObject weapon;

    public void DestroyWeapon()
    {
        Destroy(weapon);
    }

    public void WeaponsActivity(bool active)
    {
        weapon.SetActive(active);
    }
}
