/*
 * Checks the helper extensions and small utilities: number shortening, string and array helpers,
 * the Circular curve, recursive layer setting, MurmurHash2 against fixed values, and both pools.
 * The tests that create objects reset the engine first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HelperTests
{
    [Theory]
    [InlineData(999, false, "999")]
    [InlineData(12500, false, "12.50 k")]
    [InlineData(1234567, false, "1.23 m")]
    [InlineData(2e12, false, "2.00 t")]
    [InlineData(-5000, false, "-5000")]
    [InlineData(1500, true, "1:0.50 k")]
    public void ToKMBShortensByThousands(double value, bool isDecimal, string text)
    {
        // Values from 1000 up get two decimals and a k, m or t for each step of a thousand. 999
        // and negative values stay plain, and the decimal flag gives the 1:0.50 k form.
        Assert.Equal(text, value.ToKMB(isDecimal));
    }

    [Fact]
    public void TextAndArrayHelpers()
    {
        Assert.Equal("2.50 k", Extensions.GetFloors(2500));
        Assert.Equal("floor", "fl00oor".RemoveIntegers());
        Assert.Equal("Tower", "tOWER".ToFirstUpperThenLower());
        Assert.Null("".ToFirstUpperThenLower());
        // Index -1 wraps to the last element. Reading past the end of an empty array gives the
        // text NULL.
        Assert.Equal("c", new[] { "a", "b", "c" }.GetInBoundaries(-1));
        Assert.Equal("NULL", new string[0].GetSafeFromArray(3));
    }

    [Fact]
    public void CircularGoesFromAToBAndBackWithoutAJump()
    {
        // Values just either side of t=2 stay within 0.1 of each other, so the curve has no jump
        // there. At t≈π/2 it reaches the upper value 12.
        Assert.InRange(Extensions.Circular(2, 12, 2.001f) - Extensions.Circular(2, 12, 1.999f), -0.1f, 0.1f);
        Assert.Equal(12f, Extensions.Circular(2, 12, 1.5708f), 3);
    }

    [Fact]
    public void SetLayerRecursivelyReachesEveryChild()
    {
        Engine.Reset();
        var root = new GameObject("root");
        new GameObject("child").transform.SetParent(root.transform);
        root.SetLayerRecursively(8);
        Assert.All(root.GetComponentsInChildren<Transform>(), t => Assert.Equal(8, t.gameObject.layer));
    }

    [Theory]
    [InlineData(0, 0u, 3026825932u)]
    [InlineData(1, 0u, 667718070u)]
    [InlineData(-1, 0x9747b28cu, 644171429u)]
    public void MurmurHash2OfKnownInts(int data, uint seed, uint hash)
    {
        Assert.Equal(hash, MurmurHash2.Hash(data, seed));
    }

    [Fact]
    public void MurmurHash2DefaultSeedAndDoubles()
    {
        Assert.Equal(2018131941u, MurmurHash2.Hash(42));
        Assert.Equal(559481201u, MurmurHash2.Hash(1.5));
        // An int and a double with the same value hash differently.
        Assert.NotEqual(MurmurHash2.Hash(1), MurmurHash2.Hash(1.0));
    }

    [Fact]
    public void PoolMakesHandsOutRoundRobinHidesAndClears()
    {
        Engine.Reset();
        int made = 0;
        var pool = new Pool<Transform>(() => new GameObject("item" + made++).transform, t => t.gameObject.SetActive(false), t => t.gameObject.SetActive(true));
        // Prepopulating makes three items, and all of them start hidden.
        pool.PrepopulateBlockPool(3);
        Assert.All(pool.AsList(), t => Assert.False(t.gameObject.activeInHierarchy));

        // GetCubeFromPool hands items out in turn, starting from the second and wrapping to the
        // first.
        Assert.Equal(new[] { "item1", "item2", "item0" }, Enumerable.Range(0, 3).Select(_ => pool.GetCubeFromPool().name));
        var given = new[] { pool.Get(), pool.Get(), pool.Get(), pool.Get() };
        // Four Gets make only one new item on top of the three, and every item handed out is
        // active.
        Assert.Equal(4, made);
        Assert.All(given, t => Assert.True(t.gameObject.activeInHierarchy));

        pool.HideAll();
        Assert.All(given, t => Assert.False(t.gameObject.activeInHierarchy));
        pool.Clear();
        // The frame lets Unity carry out the deferred destruction, after which destroyed items
        // compare equal to null. The name counter keeps running, so the next new item is item4.
        Player.Frames(1);
        Assert.Empty(pool.AsList());
        Assert.All(given, t => Assert.True(t == null));
        Assert.Equal("item4", pool.Get().name);
    }

    [Fact]
    public void GameObjectPoolMakesHiddenCopiesAndHandsThemOutRoundRobin()
    {
        Engine.Reset();
        var container = new GameObject("container").transform;
        var pool = new Pool(new GameObject("origin"), container);
        pool.PrepopulateBlockPool(2);

        Assert.Equal(2, container.childCount);
        Assert.All(pool.AsList(), o => Assert.False(o.activeInHierarchy));
        // This pool also starts handing out at the second copy and then wraps to the first.
        Assert.Same(pool.AsList()[1], pool.GetCubeFromPool());
        Assert.Same(pool.AsList()[0], pool.GetCubeFromPool());
    }
}
