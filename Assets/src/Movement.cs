using UnityEngine;

/// <summary>
/// A movement point of a location: where its group starts, its turns, size, number, speed and spread.
/// </summary>
public class Movement
{
    public Vector3 start;
    public Vector3[] angles;
    public EnemySize size;
    public int number;
    public float speed;
    public float paralell;
}
