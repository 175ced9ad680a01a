/// <summary>
/// MurmurHash2 hashing with overloads for int and double, with or without a seed.
/// </summary>
public class MurmurHash2
{
    /// <summary>
    /// Fixed mixing multiplier and shift amount used by MurmurHash2.
    /// </summary>
    private const uint m = 0x5bd1e995;
    private const int r = 24;

    public static uint Hash(double data) { uint a = default; return a; }
    public static uint Hash(int data) { uint a = default; return a;}
    public static uint Hash(double data, uint seed) { uint a = default; return a; }
    public static uint Hash(int data, uint seed) { uint a = default; return a; }
}
