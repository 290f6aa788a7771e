using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class ShopTests : Play
{
    [Fact]
    public void ACustomerComesAfterTheDelayForTheRatingAndTheRatingShows()
    {
        StartShop("2 0 6 6");
        Do("wait 2.4");
        Assert.False(Shown("Customer"));
        Do("wait 0.2");
        Assert.True(Shown("Customer"));
        Assert.Matches("^I want [123] tacos$", Get<TMP_Text>("BubbleText").text);
        Assert.Equal("2 <sprite=0><sprite=0><sprite=2><sprite=2><sprite=2>", Get<TMP_Text>("StarRating").text);
    }

    [Fact]
    public void TheRatingTextGetsItsSpriteSetAtStart()
    {
        StartShop();
        Assert.Equal("StarSprites", Get<TMP_Text>("StarRating").spriteAsset.name);
    }

    [Fact]
    public void ServingTheRightCountAddsAStarTenthAndFewerLosesOne()
    {
        StartShop("2 0 6 6");
        NextCustomer(2);
        Do("click TortillaDispenser");
        Assert.Equal("5", Lines("shop_stats.txt")[2]);
        Assert.False(Get<ServeCustomer>("Register").canIBeClicked);
        Do("click ToppingBin");
        Assert.True(Get<ServeCustomer>("Register").canIBeClicked);
        Do("click Register", "click Register");
        Assert.Single(Host.output, "Register: AudioSource.Play()");
        Assert.Equal("1.9", Lines("shop_stats.txt")[0]);
        Assert.True(Shown("ThoughtBubble3"));

        Do("wait 1");
        Assert.False(Shown("Customer"));
        Assert.Equal(0, Shop.tortillasOut);
        NextCustomer(2);
        Do("click TortillaDispenser", "click TortillaDispenser");
        Assert.Equal(new[] { true, true, false }, new[] { "Tortilla1", "Tortilla2", "Tortilla3" }.Select(Shown));
        Do("click ToppingBin");
        Assert.Equal(new[] { true, true }, new[] { "Tortilla1Toppings", "Tortilla2Toppings" }.Select(Shown));
        Do("click Register");
        Assert.Equal("2", Lines("shop_stats.txt")[0]);
        Assert.True(Shown("ThoughtBubble2"));
        Do("wait 1");
        Assert.False(Shown("Customer"));
        Assert.False(Shown("Tortilla1"));
    }

    [Fact]
    public void TheDispenserLocksAtTheOrderedCount()
    {
        StartShop("1 0 20 20");
        int taken = 0;
        foreach (int tacos in new[] { 1, 2, 3 })
        {
            NextCustomer(tacos);
            for (int click = 0; click <= tacos; click++) Do("click TortillaDispenser");
            taken += tacos;
            Assert.Equal(tacos, Shop.tortillasOut);
            Assert.Equal(20 - taken, Get<FoodSupplyStock>("Shelf").tortillaStock);
            Do("click ToppingBin", "click Register", "wait 1");
        }
    }

    [Fact]
    public void AToppingClickTakesFromTheStockOnlyAfterATortilla()
    {
        StartShop();
        NextCustomer(1);
        Do("click ToppingBin");
        Assert.False(Shown("Tortilla1Toppings"));
        Assert.Equal(6, Get<FoodSupplyStock>("Shelf").toppingStock);
        Do("click TortillaDispenser", "click ToppingBin");
        Assert.True(Shown("Tortilla1Toppings"));
        Assert.Equal(5, Get<FoodSupplyStock>("Shelf").toppingStock);
        Assert.Equal("5", Lines("shop_stats.txt")[3]);
    }

    [Fact]
    public void AnUnservedCustomerWalksOutAfterFiveSeconds()
    {
        StartShop("2 0 6 6");
        NextCustomer(1);
        Do("wait 5.5");
        Assert.True(Shown("ThoughtBubble4"));
        Assert.Equal("2", Lines("shop_stats.txt")[0]);
        Do("wait 1");
        Assert.False(Shown("Customer"));
        Assert.Equal("1.9", Lines("shop_stats.txt")[0]);
        NextCustomer(1);
    }

    [Fact]
    public void TheRatingStaysBetweenOneAndFive()
    {
        StartShop("5 0 6 6");
        Order(1, 1);
        Assert.Equal(5f, Shop.starRating);
        Do("wait 1");
        Shop.starRating = 1f;
        Order(2, 1);
        Assert.Equal(1f, Shop.starRating);
    }

    [Fact]
    public void MilestonesShowTheirPagesAndUnlockTheTablet()
    {
        StartShop(tutorials: "01111111111");
        foreach ((float from, string page) in new[] { (1f, "Page5"), (1.1f, "Page6"), (1.9f, "Page7"), (2.9f, "Page9"), (3.9f, "Page10"), (4.9f, "Page11") })
        {
            Shop.starRating = from;
            Order(1, 1);
            Assert.True(Shown(page));
            Do("button Tutorial CloseAlert " + page, "wait 1");
            if (page == "Page6")
            {
                Assert.True(Shown("Tablet"));
                Assert.Equal("1", Lines("shop_stats.txt")[1]);
            }
        }
        Order(2, 1);
        Assert.True(Shown("Page8"));

        //ten orders from one star reach the two-star page
        StartShop(tutorials: "00000010000");
        for (int order = 0; order < 10; order++)
        {
            Order(1, 1);
            Do("wait 1");
        }
        Assert.True(Shown("Page7"));
    }

    [Fact]
    public void FoodStockLoadsHidesWhenOutAndRestocks()
    {
        StartShop("1 0 0 0");
        Assert.Equal(0, Get<FoodSupplyStock>("Shelf").tortillaStock);
        Assert.False(Shown("TortillaStack"));
        Assert.False(Shown("ShelfSalsa"));
        Do("button Shelf RestockToppings", "button Shelf RestockTortillas");
        Assert.Equal(new[] { "3", "6" }, Lines("shop_stats.txt").Skip(2));
        Assert.True(Shown("TortillaStack"));
        Assert.True(Shown("ShelfSalsa"));
    }

    [Fact]
    public void EscapePausesAndResumesTheShop()
    {
        StartShop("1 1 6 6");
        Do("key Escape", "key Escape");
        Assert.True(Get<CustomerTimer>("Customer").enabled);
        NextCustomer(1);
        Do("key Escape");
        Assert.True(Shown("PauseMenu"));
        Assert.False(Shown("Crosshair"));
        Assert.False(Get<FirstPersonController>("Player").enabled);
        Assert.True(Cursor.visible);
        Assert.False(Get<TabletFunctions>("Tablet").canTabletBeUsed);
        Assert.False(Shop.willTimeGo);
        Do("wait 6");
        Assert.True(Shown("Customer"));
        Do("key Escape");
        Assert.False(Shown("PauseMenu"));
        Assert.True(Shown("Crosshair"));
        Assert.True(Get<FirstPersonController>("Player").enabled);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.True(Get<TabletFunctions>("Tablet").canTabletBeUsed);
        Assert.False(Shop.willTimeGo); //the next customer waits until this one leaves
        Assert.True(Get<CustomerTimer>("Customer").enabled);

        //a served customer who leaves during the pause leaves the shop's clock stopped
        Do("click TortillaDispenser", "click ToppingBin", "click Register", "key Escape", "wait 1");
        Assert.False(Shown("Customer"));
        Assert.False(Shop.willTimeGo);
        Do("button PauseController Unpause");
        Assert.False(Shown("PauseMenu"));
        Assert.True(Shop.willTimeGo);
        //and the next customer still walks out after five seconds
        NextCustomer(1);
        Do("wait 5.5");
        Assert.True(Shown("ThoughtBubble4"));

        //a walk-out that ends during the pause leaves the shop's clock stopped too
        Do("key Escape", "wait 4");
        Assert.False(Shown("Customer"));
    }

    [Fact]
    public void HoverLabelsShowWhereAllowedAndHideOnLeaving()
    {
        StartShop();
        Do("hover TortillaDispenser");
        Assert.False(Shown("TortillaDispenserLabel"));
        NextCustomer(1);
        Do("hover TortillaDispenser");
        Assert.True(Shown("TortillaDispenserLabel"));
        Do("click TortillaDispenser", "leave TortillaDispenser", "hover TortillaDispenser");
        Assert.False(Shown("TortillaDispenserLabel"));
        Do("click ToppingBin", "click Register", "wait 1");
        NextCustomer(1);
        Do("hover TortillaDispenser");
        Assert.True(Shown("TortillaDispenserLabel"));
    }
}
