/// <summary>
/// Which shop the game goes back to after a scene.
/// </summary>
public enum ReturnShop
{
    None,
    Shop
}
