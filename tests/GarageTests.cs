/*
 * Builds the garage as the example does, then calls BikeSelect's public methods directly as button
 * presses. Each test starts from cleared PlayerPrefs, seeds its keys, opens the scene and asserts
 * on live objects and saved keys. Name and tag lookups see only objects active in the hierarchy,
 * so anything inside a closed panel counts as hidden.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// One class, so that the tests, which share the engine's scene and PlayerPrefs, run one at a time.
public class GarageTests
{
    BikeSelect garage;

    public GarageTests()
    {
        // The first use loads PlayerPrefs.txt. Clearing it here, with no Save in the tests, keeps
        // one test's coins and purchases out of the next.
        PlayerPrefs.DeleteAll();
    }

    void Open()
    {
        garage = GarageScene.Build();
        GarageScene.Frame("Start");
        GarageScene.Frame("Update");
    }

    static bool Shown(string name) => Object.FindObjectsOfType<GameObject>().Any(g => g.name == name);

    /// <summary>
    /// Prefab bikes sit under a closed root, so the one found is the live clone, named with
    /// "(Clone)".
    /// </summary>
    static string Bike => GameObject.FindGameObjectWithTag("Player").name;

    static string Rim => GameObject.FindGameObjectWithTag("Ftyre").GetComponent<Renderer>().material.name
        + "|" + GameObject.FindGameObjectWithTag("Btyre").GetComponent<Renderer>().material.name;

    static string Body => string.Join("|", GameObject.FindGameObjectsWithTag("BodyMat").Select(g => g.GetComponent<Renderer>().material.name));

    string Coins => Object.FindObjectOfType<MainMenu>().totalCoins.text;

    [Fact]
    public void StartShowsTheSavedCurrentBike()
    {
        // The test expects these seeds to make bike 2 owned and current, with rim 3 and body 4
        // applied. The speed bar should read 120 / 150 = 0.8, and the unsaved handling bar 23 /
        // 30.
        PlayerPrefs.SetInt("Bike2", 4);
        PlayerPrefs.SetInt("CurrentBike", 2);
        PlayerPrefs.SetInt("AplliedMat2", 3);
        PlayerPrefs.SetInt("AplliedBodyMat2", 4);
        PlayerPrefs.SetFloat("Vehspeed3", 120);
        Open();
        Assert.Equal("Bike 2(Clone)", Bike);
        Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
        Assert.Equal("900 COINS", garage.currentBikePrice.text);
        Assert.False(Shown("Lock"));
        Assert.Equal(120.0 / 150, garage.VehicleSliders[0].value, 3);
        Assert.Equal(23.0 / 30, garage.VehicleSliders[1].value, 3);
        Assert.Equal("Rim 3|Rim 3", Rim);
        Assert.Equal("Bike 2 body 4|Bike 2 body 4", Body);
        Assert.Equal("Bike 2 body 1 icon", garage.bodytexbtn[0].GetComponent<Image>().overrideSprite.name);

        // Reopening keeps PlayerPrefs. Bike 3 has no Bike3 key, so its lock and price are expected
        // to show.
        PlayerPrefs.SetInt("CurrentBike", 3);
        Open();
        Assert.True(Shown("Lock"));
        Assert.True(Shown("Bike price image"));
    }

    [Fact]
    public void BrowsingWrapsAndOnlyAnOwnedBikeBecomesCurrent()
    {
        PlayerPrefs.SetInt("Bike1", 4);
        Open();
        // With the body panel open, Previous wraps from bike 0 to bike 4. Browsing is expected to
        // close the panel and, since bike 4 is not owned, leave CurrentBike at 0.
        garage.body1();
        garage.Previous();
        Assert.Equal("Bike 4(Clone)", Bike);
        Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
        Assert.False(Shown("Body panel"));
        Assert.False(garage.selectionIcons.GetComponent<Button>().enabled);
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentBike"));

        garage.Next();
        Assert.Equal("Bike 0(Clone)", Bike);
        garage.Next();
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentBike"));
        Assert.True(garage.selectionIcons.GetComponent<Button>().enabled);
        Assert.False(Shown("Lock"));

        garage.rim();
        garage.Next();
        Assert.Equal("Bike 2(Clone)", Bike);
        Assert.False(Shown("Rim panel"));
        Assert.True(Shown("Lock"));
    }

    [Fact]
    public void BuyingABikeChargesAndMakesItCurrent()
    {
        PlayerPrefs.SetInt("Coins", 1000);
        Open();
        // Bike 1 costs 600 of the 1000 coins, leaving 400. Bike 2 costs 900, so the second
        // purchase should open the shop window and change nothing.
        garage.Next();
        garage.BuyCurrentBike();
        Assert.Equal(4, PlayerPrefs.GetInt("Bike1"));
        Assert.Equal("400", Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentBike"));
        Assert.False(Shown("Lock"));
        Assert.True(garage.selectionIcons.GetComponent<Button>().enabled);

        garage.Next();
        garage.BuyCurrentBike();
        Assert.True(Shown("Shop window"));
        Assert.Equal(0, PlayerPrefs.GetInt("Bike2"));
        Assert.Equal(400, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void ABoughtRimIsAppliedAndKept()
    {
        PlayerPrefs.SetInt("Coins", 1000);
        Open();
        garage.rim();
        Assert.False(Shown("Rim lock 1"));
        Assert.True(Shown("Rim lock 3"));
        // Style 3 is previewed on both tyres at 600. Buying it leaves 1000 - 600 = 400 and hides
        // its lock and price.
        garage.Tyrematerial(3);
        Assert.Equal("600", garage.currentRimPrice.text);
        Assert.True(Shown("Rim price image"));
        Assert.Equal("Rim 3|Rim 3", Rim);
        garage.BuyCurrentRim();
        Assert.Equal("400", Coins);
        Assert.False(Shown("Rim lock 3"));
        Assert.False(Shown("Rim price image"));

        // Rim 4 costs more than the 400 left. Buying on locked bike 1 charges nothing, and back on
        // bike 0 the bought Rim 3 shows instead of the preview.
        garage.Tyrematerial(4);
        garage.BuyCurrentRim();
        Assert.True(Shown("Shop window"));
        Assert.Equal(400, PlayerPrefs.GetInt("Coins"));
        garage.Next();
        garage.BuyCurrentRim();
        Assert.Equal(400, PlayerPrefs.GetInt("Coins"));
        garage.Previous();
        GarageScene.Frame("Update");
        Assert.Equal("Rim 3|Rim 3", Rim);
    }

    [Fact]
    public void ABoughtBodyStyleIsAppliedAndKept()
    {
        PlayerPrefs.SetInt("Coins", 1000);
        Open();
        garage.body1();
        // Style 1 is free. After Next, button 1 should hold bike 1's style 2 icon, and back on
        // bike 0 style 1 is applied.
        garage.Bodymaterials(1);
        garage.Next();
        Assert.Equal("Bike 1 body 2 icon", garage.bodytexbtn[1].GetComponent<Image>().overrideSprite.name);
        garage.Previous();
        Assert.Equal("Bike 0 body 1|Bike 0 body 1", Body);

        garage.body1();
        garage.Bodymaterials(2);
        Assert.Equal("300", garage.currentBodyPrice.text);
        Assert.True(Shown("Body price image"));
        garage.BuyCurrentbody();
        Assert.Equal("700", Coins);
        Assert.False(Shown("Body lock 2"));
        Assert.False(Shown("Body price image"));

        // Style 4 costs 900, more than the 700 left. After browsing away and back, bought style 2
        // stays and the preview is dropped.
        garage.Bodymaterials(4);
        garage.BuyCurrentbody();
        Assert.True(Shown("Shop window"));
        Assert.Equal(700, PlayerPrefs.GetInt("Coins"));
        garage.Next();
        garage.Previous();
        Assert.Equal("Bike 0 body 2|Bike 0 body 2", Body);
    }

    [Fact]
    public void AnUpgradeRaisesAStatFromItsBaseUpToItsCap()
    {
        // Bike 4 is owned and current with 3000 coins, and its engine bar starts at 0.9. One
        // engine upgrade should save 4750, charge 1200 and reach 0.95; a second changes nothing.
        PlayerPrefs.SetInt("Bike4", 4);
        PlayerPrefs.SetInt("CurrentBike", 4);
        PlayerPrefs.SetInt("Coins", 3000);
        Open();
        Assert.Equal(0.9, garage.VehicleSliders[2].value, 3);
        garage.upgrade(1);
        Assert.Equal(4750, PlayerPrefs.GetFloat("velengine5"));
        Assert.Equal(1800, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(0.95, garage.VehicleSliders[2].value, 3);
        garage.upgrade(1);
        Assert.Equal(4750, PlayerPrefs.GetFloat("velengine5"));
        Assert.Equal(1800, PlayerPrefs.GetInt("Coins"));
        garage.upgrade(0);
        Assert.Equal(180, PlayerPrefs.GetFloat("Vehspeed5"));

        PlayerPrefs.SetInt("Coins", 1500);
        garage.upgrade(3);
        Assert.False(PlayerPrefs.HasKey("Vehhandling5"));
    }

    [Fact]
    public void PanelsOpenOneAtATimeAndOnlyOnAnOwnedBike()
    {
        Open();
        // Opening a panel closes whichever was open, and a second press closes it. On unowned bike
        // 1 the rim and body panels stay shut.
        garage.Setting();
        Assert.True(Shown("Settings panel"));
        garage.engine();
        Assert.True(Shown("Engine panel"));
        Assert.False(Shown("Settings panel"));
        garage.rim();
        Assert.True(Shown("Rim panel"));
        Assert.False(Shown("Engine panel"));
        garage.body1();
        Assert.True(Shown("Body panel"));
        Assert.False(Shown("Rim panel"));
        garage.body1();
        Assert.False(Shown("Body panel"));
        garage.Setting();
        garage.Setting();
        Assert.False(Shown("Settings panel"));

        garage.Next();
        garage.rim();
        garage.body1();
        Assert.False(Shown("Rim panel"));
        Assert.False(Shown("Body panel"));
    }

    [Fact]
    public void AWatchedVideoPays300Once()
    {
        Open();
        // Advertisement.Show reports Finished at once, setting rewardvdo to 1. The test expects
        // 300 paid only once over two Updates, and a flag of 2 reset to 0 with nothing paid.
        garage.addcoin();
        GarageScene.Frame("Update");
        GarageScene.Frame("Update");
        Assert.Equal(300, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("300", Coins);

        PlayerPrefs.SetInt("rewardvdo", 2);
        GarageScene.Frame("Update");
        Assert.Equal(0, PlayerPrefs.GetInt("rewardvdo"));
        Assert.Equal(300, PlayerPrefs.GetInt("Coins"));
    }
}
