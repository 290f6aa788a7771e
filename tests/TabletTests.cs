/*
 * Tests for the shop's tablet, furniture store, saved shop design and tutorial pages. Each test
 * starts a scene through the Play base, drives it with scripted key, button and wait steps passed
 * to Do, and checks renderer materials, object visibility, the lines of shop_design.txt and the
 * last Host output line. Some tests restart from the menu to check that saved state is applied
 * again.
 */
using System.Linq;
using UnityEngine;
using TMPro;
using Xunit;

public class TabletTests : Play
{
    string Material(string name) => Get<Renderer>(name).material.name;

    /// <summary>
    /// Distinct collapses the names, so a one-element result means every listed object uses that
    /// material.
    /// </summary>
    string[] Materials(params string[] names) => names.Select(Material).Distinct().ToArray();

    [Fact]
    public void TheSavedDesignIsAppliedWhenTheShopStarts()
    {
        StartMenu();
        // The design is written before the Shop scene loads, so the scene has to read it on start.
        Save("shop_design.txt", "1 2 0 1 2");
        Do("button PlayButton LoadScene Shop");
        Assert.Equal(new[] { "BrickWallpaper" }, Materials("Wall1", "Wall2", "Wall3"));
        Assert.Equal(new[] { false, false, true, false, false }, new[] { "OldTables", "DarkWoodTables", "LightWoodTables", "GrayWoodTables", "CuteTables" }.Select(Shown));
        Assert.True(Shown("AdditionalWall"));
        Assert.False(Shown("DiningCeiling"));
        Assert.Equal("PlasterCeiling", Material("KitchenCeiling"));
        Assert.Equal(new[] { "CopperMetal" }, Materials("MetalCeiling", "MetalCeilingPart1Piece1", "MetalCeilingPart2Piece2"));
    }

    [Fact]
    public void RenovationsChangeTheShopAndAreAppliedAgainOnTheNextStart()
    {
        StartShop("4 1 6 6");
        Do("key Tab", "button Tablet OpenFurnitureStore",
            "button FurnitureStore ChangeWallpaper TileWallpaper", "button FurnitureStore ChangeWallpaperIndex 2",
            "button FurnitureStore ChangeTables cute", "button FurnitureStore ChangeTablesIndex 4",
            "button FurnitureStore ChangeOutCeiling PlasterCeiling", "button FurnitureStore ChangeCeilingMatIndex 1",
            "button FurnitureStore ChangeMetalCeiling BlackMetal", "button FurnitureStore ChangeMetalCeilingIndex 1",
            "button FurnitureStore RemoveDiningCeiling");
        // The five lines follow the store steps: wallpaper index 2, tables index 4, dining ceiling
        // removed (0), ceiling material index 1, metal ceiling index 1.
        Assert.Equal(new[] { "2", "4", "0", "1", "1" }, Lines("shop_design.txt"));
        // The first pass checks the renovated scene. The restart at the end of that pass makes the
        // second pass check the design reloaded from the file.
        for (int start = 0; start < 2; start++)
        {
            Assert.Equal(new[] { "TileWallpaper" }, Materials("Wall1", "Wall2", "Wall3"));
            Assert.Equal(new[] { false, true }, new[] { "OldTables", "CuteTables" }.Select(Shown));
            // DiningCeiling keeps the plaster material even though it is hidden after
            // RemoveDiningCeiling.
            Assert.Equal(new[] { "PlasterCeiling" }, Materials("DiningCeiling", "KitchenCeiling"));
            Assert.Equal(new[] { "BlackMetal" }, Materials("MetalCeiling", "MetalCeilingPart1Piece1", "MetalCeilingPart2Piece2"));
            Assert.True(Shown("AdditionalWall"));
            Assert.False(Shown("DiningCeiling"));
            StartMenu();
            Do("button PlayButton LoadScene Shop");
        }

        // Adding the dining ceiling back also hides AdditionalWall and sets the third saved line
        // from 0 to 1.
        Do("key Tab", "button Tablet OpenFurnitureStore", "button FurnitureStore AddDiningCeiling");
        Assert.True(Shown("DiningCeiling"));
        Assert.False(Shown("AdditionalWall"));
        Assert.Equal("1", Lines("shop_design.txt")[2]);
    }

    [Fact]
    public void TheTabletOpensWhenUnlockedAndItsStoreNeedsFourStars()
    {
        StartShop();
        Assert.False(Shown("Tablet"));
        StartShop("1 1 6 6");
        TabletFunctions tablet = Get<TabletFunctions>("Tablet");
        Do("key Tab");
        Assert.True(tablet.isTabletOpen);
        // Opening binds the tablet canvas to the scene camera and disables the player controller.
        // Closing clears the camera again.
        Assert.Same(Get<Camera>("Camera"), Get<Canvas>("TabletCanvas").worldCamera);
        Assert.False(Get<FirstPersonController>("Player").enabled);
        Assert.Equal("Tablet: Animator.SetTrigger(OnTabletOpen)", Host.output.Last());
        Do("key Tab");
        Assert.False(tablet.isTabletOpen);
        Assert.Null(Get<Canvas>("TabletCanvas").worldCamera);
        // Escape here only closes the tablet and does not open the pause menu.
        Do("key Tab", "key Escape");
        Assert.False(tablet.isTabletOpen);
        Assert.False(Shown("PauseMenu"));
        Assert.True(Get<FirstPersonController>("Player").enabled);

        // At 2.9 seconds the store-locked message is still visible, and after another 0.1 seconds
        // it is hidden.
        Do("key Tab", "button Tablet OpenFurnitureStore", "wait 2.9");
        Assert.False(Shown("FurnitureStore"));
        Assert.Equal("The furniture store opens at 4 stars.", Get<TMP_Text>("InfoText").text);
        Do("wait 0.1");
        Assert.False(Shown("InfoText"));
        // Raising the rating to 4 is enough for the furniture store button to work.
        Shop.starRating = 4f;
        Do("button Tablet OpenFurnitureStore", "button Tablet OpenFoodSupply");
        Assert.True(Shown("FurnitureStore"));
        Assert.True(Shown("FoodSupply"));
        Do("button Tablet ClosePanel FoodSupply");
        Assert.False(Shown("FoodSupply"));
    }

    [Fact]
    public void TheInfoTextShrinks()
    {
        StartShop("1 1 6 6");
        Do("key Tab", "button Tablet OpenFurnitureStore", "button InfoText InfoTextTriggerDisappear");
        Assert.Equal("InfoText: Animator.SetTrigger(InfoShrink)", Host.output.Last());
    }

    [Fact]
    public void TutorialPagesOpenCloseAndAreNotShownOnceSeen()
    {
        // With the tutorial string set, Page1 opens, the shop and pause menu are disabled, and the
        // cursor is unlocked.
        StartShop(tutorials: "11111111111");
        Assert.True(Shown("Page1"));
        Assert.False(Shop.enabled);
        Assert.False(Get<PauseMenu>("PauseController").enabled);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Do("button Tutorial OpenPage Page5");
        Assert.True(Shown("Page5"));
        // Closing the alert restores the shop, pause menu, player and cursor lock.
        Do("button Tutorial ClosePage Page5", "button Tutorial ModifyThisLine 0", "button Tutorial CloseAlert Page1");
        Assert.False(Shown("TutorialAlert"));
        Assert.False(Named("Page1").activeSelf);
        Assert.False(Named("Page5").activeSelf);
        Assert.True(Shop.enabled);
        Assert.True(Get<PauseMenu>("PauseController").enabled);
        Assert.True(Get<FirstPersonController>("Player").enabled);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);

        // After a restart the alert stays hidden, so the tutorial's seen state outlives the scene.
        StartMenu();
        Do("button PlayButton LoadScene Shop");
        Assert.False(Shown("TutorialAlert"));
    }
}
