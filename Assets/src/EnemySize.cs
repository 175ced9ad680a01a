/// <summary>
/// Three sizes with values 0, 1 and 2, in declaration order.
/// </summary>
public enum EnemySize
{
    Small,
    Medium,
    Big
}
