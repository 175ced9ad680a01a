using System.Linq;
using Assets.App.Scripts.Model;
using UnityEngine;

/// <summary>
/// A room of a floor: the kind and number of NPCs that live in it, and its doors (child Doors).
/// </summary>
public class Room : MonoBehaviour
{
    public int count;

    public Block.Element type;

    /// <summary>
    /// The room's door standing in the cell x, y, z, or null.
    /// </summary>
    public Door GetAsDoor(int x, int y, int z)
    {
        return GetComponentsInChildren<Door>().FirstOrDefault(door =>
            (int)door.transform.position.x == x && (int)door.transform.position.y == y && (int)door.transform.position.z == z);
    }
}
