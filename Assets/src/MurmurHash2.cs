/// <summary>
/// Hashes an int or a double MurmurHash2-style. The value's bytes from BitConverter are read as
/// 32-bit words, so an int takes one round and a double two. Each word is multiplied, shifted and
/// multiplied again before it is folded into the state, which starts as the seed XOR the byte
/// length. A final shift-and-multiply avalanche spreads the bits. The overloads without a seed use
/// the fixed default seed, so equal inputs always give equal hashes.
/// </summary>
public class MurmurHash2
{
    private const uint m = 0x5bd1e995;
    private const int r = 24;

    private const uint defaultSeed = 0xc58f1a7b;

    public static uint Hash(double data) { return Hash(data, defaultSeed); }
    public static uint Hash(int data) { return Hash(data, defaultSeed); }
    public static uint Hash(double data, uint seed) { return Hash(System.BitConverter.GetBytes(data), seed); }
    public static uint Hash(int data, uint seed) { return Hash(System.BitConverter.GetBytes(data), seed); }

    /// <summary>
    /// Mixes the bytes four at a time (little-endian; ints and doubles leave no tail), then a final avalanche.
    /// </summary>
    private static uint Hash(byte[] data, uint seed)
    {
        unchecked
        {
            int length = data.Length;
            uint h = seed ^ (uint)length;
            int i = 0;
            for (; length - i >= 4; i += 4)
            {
                uint k = (uint)(data[i] | data[i + 1] << 8 | data[i + 2] << 16 | data[i + 3] << 24);
                k *= m;
                k ^= k >> r;
                k *= m;
                h *= m;
                h ^= k;
            }
            h ^= h >> 13;
            h *= m;
            h ^= h >> 15;
            return h;
        }
    }
}
