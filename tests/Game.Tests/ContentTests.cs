/*
 * Checks the content a started game loads: layouts, floors, palettes, tiers, bonus levels,
 * characters, imposter colors and block types. Every lookup goes through the ResourcesController
 * that the shared Start helper finds after TestGame.Start. Each test begins a fresh game, so the
 * lookups see the content as loaded at start.
 */
using Assets.App.Scripts.Model;
using UnityEngine;
using Xunit;

public class ContentTests
{
    /// <summary>
    /// Starts a game and returns the first live object of type T. LocalizationTests reuses this
    /// helper to get its own controller.
    /// </summary>
    internal static T Start<T>() where T : Object
    {
        TestGame.Start();
        return Object.FindObjectOfType<T>();
    }

    static ResourcesController Start() => Start<ResourcesController>();

    [Fact]
    public void ContentIsReadOnStartAndLookedUpByNameTierAndType()
    {
        var resources = Start();

        // Layout names come back in alphabetical order, and the layout picked for type 1 has index
        // 1 in that list.
        Assert.Equal(new[] { "apartments", "office", "shop" }, resources.GetAllLayouts());
        var layout = resources.GetRandomLayoutForType(1);
        Assert.Equal(1, resources.GetIndexByLayoutName(layout));
        Floor floor = resources.LoadFloor(layout);
        // Loading the same layout a second time returns the same object. Its walls array holds one
        // entry for each x,z cell of the floor.
        Assert.Same(floor, resources.LoadFloor(layout));
        Assert.Equal(floor.size.x * floor.size.z, floor.walls.Length);
        var palette = resources.GetRandomPaletteForTier(1);
        Assert.Equal("brick", resources.GetTierNameByPalette(palette));
        // Slot 4 of the palette picked for tier 1 names a block in the door group.
        Assert.Equal(BlockGroup.DOOR, resources.blocks[resources.GetPalette(palette).palette[4]].group);
        Assert.Equal(new[] { "brick_red", "brick_white", "window", "door" }, resources.GetTierPreview(1));
        Assert.Equal("cake", resources.GetRandomBonusLevel(NextFloorType.CAKE).layout);
        Assert.Equal(2, resources.bonusFloorCharacters.Count);
        Assert.Equal(new Color(0.9f, 0.1f, 0.1f), resources.imposterColors["red"].color);
    }

    [Fact]
    public void UnknownNamesFindNothing()
    {
        var resources = Start();

        Assert.Equal(-1, resources.GetIndexByLayoutName("castle_9"));
        Assert.Null(resources.GetPalette("castle"));
        Assert.Null(resources.GetRandomBonusLevel(NextFloorType.PIGEON));
        // Unknown layout and palette names find nothing, but tier 7 still gets a name.
        Assert.Equal("glass", resources.GetNameOfTier(7));
    }

    [Fact]
    public void APaletteIsNotPickedTwiceInARowForOneTier()
    {
        var resources = Start();

        // Each of ten rounds draws two palettes in a row for tier 0 and requires the two to
        // differ.
        for (int i = 0; i < 10; i++)
            Assert.NotEqual(resources.GetRandomPaletteForTier(0), resources.GetRandomPaletteForTier(0));
    }

    [Fact]
    public void BlocksGetTheirModelTypeFromNameGroupAndMesh()
    {
        var resources = Start();

        // The model type depends on the block: the red brick is BLOCK, the window TRANSLUCENT, the
        // bonus chest CHEST, the painting PAINTING and the sofa CUSTOM.
        Assert.Equal(BlockModelType.BLOCK, resources.blocks["brick_red"].type);
        Assert.Equal(BlockModelType.TRANSLUCENT, resources.blocks["window"].type);
        Assert.Equal(BlockModelType.CHEST, resources.blocks["bonus_chest"].type);
        Assert.Equal(BlockModelType.PAINTING, resources.blocks["painting_sea"].type);
        Assert.Equal(BlockModelType.CUSTOM, resources.blocks["sofa"].type);
        Assert.Equal(BlockGroup.SOLID, resources.blocks["brick_red"].group);
    }
}
