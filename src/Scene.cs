/*
 * Builds the game's whole scene in code and returns the Reset script, through which callers reach
 * every other script. Each script gets its own GameObject, each label is a Text on an object named
 * for what it shows, and each button is stored in buttons under the command that presses it,
 * together with the script methods it calls. One loop creates both tiers of upgrades, items and
 * shops, so the tier values sit side by side in small arrays. Creation order matters, because
 * Engine runs Awake, Start and Update in the order the objects were created.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The game's scene, built in code: its objects, the values the inspector holds, and the buttons' wiring.
public static class Scene
{
    // The buttons, by the command that presses them.
    public static readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();

    // Loads the scene anew and returns its Reset, which holds every other script.
    public static Reset Load()
    {
        // Empties Engine's object and coroutine lists and sets its clock back to zero, so a reload
        // keeps nothing from the previous scene.
        Engine.Load();
        // Drops the commands of the previous load; Boton fills the dictionary again below.
        buttons.Clear();

        Click click = Add<Click>("Click");
        click.moneyDisplay = Label("Purple money");
        click.moneyDisplay2 = Label("Green money");
        click.ClickRateText = Label("Money per click");
        click.Gtotales = Label("Statistics");

        Exp exp = Add<Exp>("Exp");
        exp.lvltext = Label("Level");
        exp.crtext = Label("XPC");
        click.exp = exp;

        AdController ads = Add<AdController>("AdController");
        ads.adDisplay = Label("Multiplier");
        ads.timeLeft = Label("Timer");
        // The ad command calls ShowRewardedAd, and the same button is also stored in adbutton.
        ads.adbutton = Boton(new GameObject("Ad button"), "ad", ads.ShowRewardedAd);
        click.ads = ads;

        Reset reset = Add<Reset>("Reset");
        reset.click = click;
        reset.exp = exp;
        reset.AdSystem = ads;
        reset.uManager = new UpgradeManager[2];
        reset.iManage = new ItemManager[2];
        reset.sUpgrade = new ShopUpgrade[2];
        reset.sUpgrade2 = new ShopUpgrade2[2];
        // These are per-tier values, indexed by i: tier 1 gets power 1, cost 10 and shop cost 50,
        // and tier 2 gets 5, 100 and 500. An upgrade and an item of the same tier share power and
        // cost.
        float[] power = { 1, 5 };
        float[] costs = { 10, 100 };
        float[] shopCosts = { 50, 500 };
        for (int i = 0; i < 2; i++)
        {
            // n is "1" or "2". It ends each object name and command, as in "item 2".
            string n = (i + 1).ToString();

            // The chained assignment keeps the script in Reset's array and in a local for the
            // wiring that follows.
            UpgradeManager upgrade = reset.uManager[i] = Add<UpgradeManager>("Upgrade " + n);
            upgrade.itemName = "Upgrade " + n;
            upgrade.clickPower = power[i];
            upgrade.costIncremental = costs[i];
            upgrade.click = click;
            upgrade.exp = exp;
            upgrade.incInfo = Label("Upgrade " + n + " increment");
            upgrade.costInfo = Label("Upgrade " + n + " cost");
            upgrade.countInfo = Label("Upgrade " + n + " count");
            upgrade.boton = Boton(new GameObject("Upgrade " + n + " button"), "upgrade " + n, upgrade.PurchasedUpgrade);

            ItemManager item = reset.iManage[i] = Add<ItemManager>("Item " + n);
            item.itemName = "Item " + n;
            item.tickValue = power[i];
            item.costIncremental = costs[i];
            item.click = click;
            item.exp = exp;
            item.incInfo = Label("Item " + n + " increment");
            item.costInfo = Label("Item " + n + " cost");
            item.countInfo = Label("Item " + n + " count");
            item.boton = Boton(new GameObject("Item " + n + " button"), "item " + n, item.PurchasedItem);

            ShopUpgrade shop = reset.sUpgrade[i] = Add<ShopUpgrade>("Shop " + n);
            shop.itemName = "Shop " + n;
            shop.costShop = shopCosts[i];
            shop.multMultiply = 2;
            shop.click = click;
            shop.upgrade = upgrade;
            // The shop's texts and its button sit on the shop's own object. When that object is
            // made inactive, its texts drop out of Program's printout and its button stops being
            // pressable.
            shop.costInfo = shop.gameObject.AddComponent<Text>();
            shop.incInfo = shop.gameObject.AddComponent<Text>();
            shop.boton = Boton(shop.gameObject, "shop " + n, shop.ShopUpgrades);

            ShopUpgrade2 shop2 = reset.sUpgrade2[i] = Add<ShopUpgrade2>("Shop2 " + n);
            shop2.itemName = "Shop2 " + n;
            shop2.costShop = shopCosts[i];
            shop2.multMultiply = 2;
            shop2.click = click;
            shop2.item = item;
            shop2.costInfo = shop2.gameObject.AddComponent<Text>();
            shop2.incInfo = shop2.gameObject.AddComponent<Text>();
            shop2.boton = Boton(shop2.gameObject, "shop2 " + n, shop2.ShopUpgrades);
        }

        // Created after the loop, so in each frame its Update runs after every item's. itemM is
        // the same array that Reset holds.
        MoneyPerSecond perSecond = reset.MoneyPerSecondSystem = Add<MoneyPerSecond>("MoneyPerSecond");
        perSecond.mpsText = Label("Per second");
        perSecond.click = click;
        perSecond.itemM = reset.iManage;
        perSecond.ads = ads;

        // Listeners run in the order given, so one click calls Clicked, then Clicked2, then
        // Experience.
        Boton(new GameObject("Click button"), "click", click.Clicked, click.Clicked2, exp.Experience);
        Boton(new GameObject("Free button"), "free", click.Gratis);
        Boton(new GameObject("Reset button"), "reset", reset.MainReset);
        return reset;
    }

    /// <summary>
    /// The GameObject constructor adds the object to Engine.objects, and that is what makes its
    /// scripts run each frame.
    /// </summary>
    static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// Program prints the label under this object name, as in "Level: …".
    /// </summary>
    static Text Label(string name)
    {
        return Add<Text>(name);
    }

    /// <summary>
    /// Stores the button under command, replacing any earlier one with that command, and adds each
    /// action as a click listener in the order given.
    /// </summary>
    static Button Boton(GameObject owner, string command, params Action[] presses)
    {
        Button boton = buttons[command] = owner.AddComponent<Button>();
        foreach (Action press in presses)
        {
            boton.onClick.AddListener(press);
        }
        return boton;
    }
}
