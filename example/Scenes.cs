using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TMPro;

/// <summary>
/// Builds the two scenes in code, as the editor would have wired them, and adds them to the build
/// under the names that the Play button passes to BtnLoadsScene.LoadScene.
/// </summary>
public static class Scenes
{
    public static readonly List<Material> materials = new List<Material>(); //the loaded scene's materials, for buttons that pass one

    public static void AddToBuild()
    {
        Host.AddScene("MainMenu", MainMenu);
        Host.AddScene("Shop", Shop);
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        if (parent != null) made.transform.parent = parent.transform;
        made.SetActive(active);
        return made;
    }

    static TMP_Text Text(string name, GameObject parent = null, bool active = true) => Make(name, parent, active).AddComponent<TMP_Text>();

    static Renderer Painted(string name, GameObject parent = null) => Make(name, parent).AddComponent<Renderer>();

    static Material Mat(string name)
    {
        materials.Add(new Material(name));
        return materials.Last();
    }

    static void Hover(GameObject hovered)
    {
        HoverBubble hover = hovered.AddComponent<HoverBubble>();
        hover.bubble = Make(hovered.name + "Label", hovered, false);
        hover.canHover = false; //each label opens with its step of the order
    }

    static void MainMenu()
    {
        Make("SaveData").AddComponent<CreateSaveDataFiles>();
        MainMenuScript menu = Make("Menu").AddComponent<MainMenuScript>();
        menu.settingsMenu = Make("SettingsMenu", null, false);
        menu.settingsTabs = new[] { Make("DisplayTab", menu.settingsMenu), Make("QualityTab", menu.settingsMenu, false), Make("DataTab", menu.settingsMenu, false) };
        menu.resetText = Make("ResetText", menu.settingsTabs[2], false);
        Make("PlayButton").AddComponent<BtnLoadsScene>();
    }

    static void Shop()
    {
        materials.Clear();

        //the player
        GameObject player = Make("Player");
        FirstPersonController personController = player.AddComponent<FirstPersonController>();
        Camera cam = Make("Camera", player).AddComponent<Camera>();
        GameObject crosshair = Make("Crosshair");

        ShopScript shop = Make("Shop").AddComponent<ShopScript>();
        shop.howManyTacosDoesCustWant = new[] { 1, 2, 3 };
        shop.delayLimit1Star = 3f;
        shop.delayLimit2Star = 2.5f;
        shop.delayLimit3Star = 2f;
        shop.delayLimit4Star = 1.5f;
        shop.delayLimit5Star = 1f;

        //the customer and its thought bubbles
        shop.customer = Make("Customer", null, false);
        CustomerTimer timer = shop.customer.AddComponent<CustomerTimer>();
        timer.shopController = shop;
        shop.thoughtBubble1 = Make("ThoughtBubble1", shop.customer);
        shop.customerThoughtBubbleText = Text("BubbleText", shop.thoughtBubble1);
        shop.thoughtBubble2 = Make("ThoughtBubble2", shop.customer, false);
        shop.thoughtBubble3 = Make("ThoughtBubble3", shop.customer, false);
        shop.thoughtBubble4 = Make("ThoughtBubble4", shop.customer, false);
        shop.starRatingText = Text("StarRating");
        shop.starRatingText.gameObject.AddComponent<ChangeSpriteSet>().spriteAsset = new TMP_SpriteAsset { name = "StarSprites" };

        //the counter: tortilla dispenser, three tortillas with their toppings, topping bin and register
        BringOutTortillas dispenser = Make("TortillaDispenser").AddComponent<BringOutTortillas>();
        dispenser.canIBeClicked = false; //opens for the first customer
        Hover(dispenser.gameObject);
        shop.tortillaObjsOut = new[] { Make("Tortilla1", null, false), Make("Tortilla2", null, false), Make("Tortilla3", null, false) };
        shop.tortillaToppings = shop.tortillaObjsOut.Select(tortilla => Make(tortilla.name + "Toppings", tortilla, false)).ToArray();
        dispenser.firstTortilla = shop.tortillaObjsOut[0];
        dispenser.secondTortilla = shop.tortillaObjsOut[1];
        dispenser.thirdTortilla = shop.tortillaObjsOut[2];
        dispenser.shopController = shop;
        shop.tortillaStack = dispenser;

        AddToppingToTaco toppingBin = Make("ToppingBin").AddComponent<AddToppingToTaco>();
        Hover(toppingBin.gameObject);
        toppingBin.toppings = shop.tortillaToppings;
        dispenser.toppingBin = toppingBin;
        shop.toppingBin = toppingBin;

        ServeCustomer register = Make("Register").AddComponent<ServeCustomer>();
        Hover(register.gameObject);
        register.gameObject.AddComponent<AudioSource>();
        register.shopController = shop;
        toppingBin.cashRegister = register;
        timer.cashRegister = register;
        shop.cashRegister = register;

        FoodSupplyStock stock = Make("Shelf").AddComponent<FoodSupplyStock>();
        stock.toppings = new[] { Make("ShelfSalsa", stock.gameObject), Make("ShelfCheese", stock.gameObject) };
        stock.tortillaStack = Make("TortillaStack", dispenser.gameObject);
        dispenser.stockController = stock;
        toppingBin.stockController = stock;

        //the tablet
        TabletFunctions tablet = Make("Tablet").AddComponent<TabletFunctions>();
        tablet.gameObject.AddComponent<Animator>();
        GameObject screen = Make("TabletCanvas", tablet.gameObject);
        tablet.tabletInterface = screen.AddComponent<Canvas>();
        tablet.cam = cam;
        tablet.firstPersonController = personController;
        tablet.crosshair = crosshair;
        tablet.furnitureStore = Make("FurnitureStore", screen, false);
        tablet.foodSupply = Make("FoodSupply", screen, false);
        tablet.shopController = shop;
        tablet.infoText = Text("InfoText", screen, false);
        tablet.infoText.gameObject.AddComponent<InfoAnimation>();
        tablet.infoText.gameObject.AddComponent<Animator>();
        tablet.furnitureStoreReq = "The furniture store opens at 4 stars.";
        shop.tablet = tablet.gameObject;

        //PauseMenu updates after TabletFunctions, as Unity may order them
        PauseMenu pause = Make("PauseController").AddComponent<PauseMenu>();
        shop.pauseController = pause;
        timer.pauseController = pause;
        tablet.pauseController = pause;
        pause.pauseMenu = Make("PauseMenu", null, false);
        pause.personController = personController;
        pause.crosshair = crosshair;
        pause.tablet = tablet;
        pause.shopController = shop;
        pause.customer = timer;

        //the tutorial alert and its pages
        Tutorial tutorial = Make("Tutorial").AddComponent<Tutorial>();
        tutorial.alert = Make("TutorialAlert", null, false);
        tutorial.firstPersonController = personController;
        tutorial.shopController = shop;
        tutorial.pauseMenuController = pause;
        tutorial.firstPage = Make("Page1", tutorial.alert, false);
        GameObject[] pages = Enumerable.Range(5, 7).Select(page => Make("Page" + page, tutorial.alert, false)).ToArray();
        shop.tutorialPage5 = pages[0];
        shop.tutorialPage6 = pages[1];
        shop.tutorialPage7 = pages[2];
        shop.tutorialPage8 = pages[3];
        shop.tutorialPage9 = pages[4];
        shop.tutorialPage10 = pages[5];
        shop.tutorialPage11 = pages[6];
        shop.tutorialController = tutorial;

        //the shop's design, shared by DesignScript and the furniture store's RenovationScript
        Renderer[] walls = { Painted("Wall1"), Painted("Wall2"), Painted("Wall3") };
        Renderer[] ceilings = { Painted("DiningCeiling"), Painted("KitchenCeiling") };
        Renderer metalCeiling = Painted("MetalCeiling");
        GameObject[] metalCeilingParts = { Make("MetalCeilingPart1"), Make("MetalCeilingPart2") };
        foreach (GameObject part in metalCeilingParts)
        {
            Painted(part.name + "Piece1", part);
            Painted(part.name + "Piece2", part);
        }
        GameObject additionalWall = Make("AdditionalWall", null, false);
        //all table sets start inactive; DesignScript switches the saved one on
        GameObject[] tables = new[] { "OldTables", "DarkWoodTables", "LightWoodTables", "GrayWoodTables", "CuteTables" }.Select(name => Make(name, null, false)).ToArray();

        DesignScript design = Make("Design").AddComponent<DesignScript>();
        design.walls = walls;
        design.availableWallpapers = new[] { Mat("WhiteWallpaper"), Mat("BrickWallpaper"), Mat("TileWallpaper") };
        design.availableTables = tables;
        design.additionalWall = additionalWall;
        design.diningCeiling = ceilings[0].gameObject;
        design.ceilings = ceilings;
        design.availableCeilings = new[] { Mat("WoodCeiling"), Mat("PlasterCeiling") };
        design.bareCeiling = metalCeiling;
        design.bareCeilingParts = metalCeilingParts;
        design.availableMetalCeilingColors = new[] { Mat("SilverMetal"), Mat("BlackMetal"), Mat("CopperMetal") };

        RenovationScript renovation = tablet.furnitureStore.AddComponent<RenovationScript>();
        renovation.firstCeiling = ceilings[0].gameObject;
        renovation.secondCeiling = ceilings[1].gameObject;
        renovation.additionalWall = additionalWall;
        renovation.walls = walls.Select(wall => wall.gameObject).ToArray();
        renovation.metalCeiling = metalCeiling.gameObject;
        renovation.metalCeilingParts = metalCeilingParts;
        renovation.oldTables = tables[0];
        renovation.darkWoodTables = tables[1];
        renovation.lightWoodTables = tables[2];
        renovation.grayWoodTables = tables[3];
        renovation.cuteTables = tables[4];
    }
}
