// Plays the engine's part for the garage screen: builds the scene, runs Start and Update, routes
// each typed button press to BikeSelect's public method of that name and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// Build removes whatever scene was live and returns the BikeSelect component, and every button
// press below is invoked on this same instance.
var garage = GarageScene.Build();
// Start reaches every live object before any Update. Each Frame ends with EndFrame, so objects
// passed to Destroy during Start are gone before the first screen is printed.
GarageScene.Frame("Start");
GarageScene.Frame("Update");
Console.Write(GarageScene.Screen());
for (var line = Console.ReadLine(); line != null; line = Console.ReadLine())
{
    Console.WriteLine("\n> " + line);
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Only a two-word line whose second word parses as an int gets an argument. "Tyrematerial 3"
    // gives {3} and "Next" gives none. "upgrade x" also gives none, which the next check rejects.
    var arguments = words.Length == 2 && int.TryParse(words[1], out var number) ? new object[] { number } : new object[0];
    // Matches by name and parameter count among BikeSelect's own public instance methods.
    // DeclaredOnly keeps inherited members such as ToString or the name accessors from being
    // pressed.
    var method = words.Length != arguments.Length + 1 ? null : typeof(BikeSelect)
        .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
        .FirstOrDefault(m => m.Name == words[0] && m.GetParameters().Length == arguments.Length);
    if (method == null)
    {
        Console.WriteLine($"No button calls \"{line}\".");
        continue;
    }
    try
    {
        // Reflection wraps an exception thrown inside the handler in TargetInvocationException, so
        // the catch unwraps InnerException.
        method.Invoke(garage, arguments);
    }
    catch (TargetInvocationException e)
    {
        // The engine logs an error thrown by a button's handler and goes on.
        MonoBehaviour.print(e.InnerException.Message);
    }
    // One Update after each press lets the behaviours redraw from the new state. Its EndFrame
    // applies any Destroy the handler made before the screen is printed.
    GarageScene.Frame("Update");
    Console.Write(GarageScene.Screen());
}
// Values stay in memory until here. Save writes them to PlayerPrefs.txt, which the next run reads
// back on first use.
PlayerPrefs.Save();

public static class GarageScene
{
    /// <summary>
    /// Builds the garage scene, with blank placeholders for art, in place of any scene that was live.
    /// </summary>
    public static BikeSelect Build()
    {
        // FindObjectsOfType returns only objects active in the hierarchy, and DestroyImmediate
        // also removes their children. A rebuild therefore leaves nothing earlier that a name or
        // tag lookup could find.
        foreach (var old in Object.FindObjectsOfType<GameObject>())
        {
            Object.DestroyImmediate(old);
        }
        // Made first, so that in each frame the menu's total shows what BikeSelect.Update changed.
        var garageObject = new GameObject("Garage");
        var garage = garageObject.AddComponent<BikeSelect>();
        var menu = new GameObject("Main menu").AddComponent<MainMenu>();
        menu.totalCoins = Child(menu.gameObject, "Coins").AddComponent<Text>();
        menu.shopWindow = Closed(Child(menu.gameObject, "Shop window"));

        // The prefab root is closed, so its bikes and their tagged parts stay out of every Find.
        // Only an active clone made by Instantiate answers the Player, Ftyre, Btyre and BodyMat
        // tags.
        var prefabs = Closed(new GameObject("Bike prefabs"));
        garage.bikes = Enumerable.Range(0, 5).Select(id =>
        {
            var bike = Child(prefabs, "Bike " + id, "Player");
            Child(bike, "Front tyre", "Ftyre").AddComponent<Renderer>().material = new Material { name = "Stock rim" };
            Child(bike, "Back tyre", "Btyre").AddComponent<Renderer>().material = new Material { name = "Stock rim" };
            Child(bike, "Fairing", "BodyMat").AddComponent<Renderer>().material = new Material { name = $"Bike {id} stock paint" };
            Child(bike, "Tank", "BodyMat").AddComponent<Renderer>().material = new Material { name = $"Bike {id} stock paint" };
            return bike;
        }).ToArray();
        garage.spawnPoint = garageObject.transform;
        // Bike prices are indexed by id, so bike 2 shows 900. The tests expect rim style 3 to show
        // 600 and body style 2 to show 300 from the three-entry arrays.
        garage.bikePrices = new[] { 0, 600, 900, 1200, 1500 };
        garage.rimprice = new[] { 300, 600, 900 };
        garage.bodyprice = new[] { 300, 600, 900 };
        garage.yalla = new Material { name = "Rim 1" };
        garage.yabargulla = new Material { name = "Rim 2" };
        garage.tigardum = new Material { name = "Rim 3" };
        garage.gardergarden = new Material { name = "Rim 4" };
        // Styles fills the format with 1 to 4, giving "Bike 0 body 1" to "Bike 0 body 4" and
        // matching icons, with index 0 holding style 1.
        garage.bodymat1 = Styles<Material>("Bike 0 body {0}");
        garage.bodymat2 = Styles<Material>("Bike 1 body {0}");
        garage.bodymat3 = Styles<Material>("Bike 2 body {0}");
        garage.bodymat4 = Styles<Material>("Bike 3 body {0}");
        garage.bodymat5 = Styles<Material>("Bike 4 body {0}");
        garage.bodyonetxt = Styles<Sprite>("Bike 0 body {0} icon");
        garage.bodytwotxt = Styles<Sprite>("Bike 1 body {0} icon");
        garage.bodythreetxt = Styles<Sprite>("Bike 2 body {0} icon");
        garage.bodyfourtxt = Styles<Sprite>("Bike 3 body {0} icon");
        garage.bodyfivetxt = Styles<Sprite>("Bike 4 body {0} icon");

        garage.priceImage = Child(garageObject, "Bike price image");
        garage.currentBikePrice = Child(garage.priceImage, "Bike price").AddComponent<Text>();
        garage._lock = Child(garageObject, "Lock");
        garage.unlockButton = Child(garageObject, "Unlock button");
        garage.futer = Child(garageObject, "Locked bike footer");
        garage.selectionIcons = Child(garageObject, "Select button");
        garage.selectionIcons.AddComponent<Button>();

        var bars = new GameObject("Stat bars");
        garage.VehicleSliders = new[] { "Speed", "Handling", "Engine", "Brakes", "Nitro" }
            .Select(stat => Child(bars, stat).AddComponent<Slider>()).ToArray();

        // All panels start closed. A price image inside a panel shows only when both it and its
        // panel are open.
        garage.settingpanel = Closed(new GameObject("Settings panel"));
        garage.enginepanel = Closed(new GameObject("Engine panel"));
        garage.rimpanel = Closed(new GameObject("Rim panel"));
        garage._rimPriceImage = Closed(Child(garage.rimpanel, "Rim price image"));
        garage.currentRimPrice = Child(garage._rimPriceImage, "Rim price").AddComponent<Text>();
        garage.rimlock = Enumerable.Range(1, 4).Select(style => Child(garage.rimpanel, "Rim lock " + style)).ToArray();
        garage.bodypanel = Closed(new GameObject("Body panel"));
        garage.bodytexbtn = Enumerable.Range(1, 4).Select(style => Child(garage.bodypanel, "Body button " + style)).ToArray();
        foreach (var button in garage.bodytexbtn)
        {
            button.AddComponent<Image>();
        }
        garage.bodypriceImage = Closed(Child(garage.bodypanel, "Body price image"));
        garage.currentBodyPrice = Child(garage.bodypriceImage, "Body price").AddComponent<Text>();
        garage.Bodylock = Enumerable.Range(1, 4).Select(style => Child(garage.bodypanel, "Body lock " + style)).ToArray();
        return garage;
    }

    /// <summary>
    /// Sends the engine's message, such as Start or Update, to every live object's behaviours, then
    /// ends the frame.
    /// </summary>
    public static void Frame(string message)
    {
        // The array is built before the loop, so an object created by a handler waits for the next
        // frame and inactive objects get nothing. SendMessage also reaches private Start and
        // Update methods.
        foreach (var gameObject in Object.FindObjectsOfType<GameObject>())
        {
            gameObject.SendMessage(message);
        }
        // Applies the Destroy calls made during the frame; until then destroyed objects are still
        // found by name and tag.
        Object.EndFrame();
    }

    /// <summary>
    /// A line for each active root object, listing its active parts and what they show.
    /// </summary>
    public static string Screen() => string.Concat(Object.FindObjectsOfType<GameObject>()
        .Where(root => root.transform.parent == null)
        .Select(root => string.Join(": ", new[] { root.name, string.Join(", ", Parts(root)) }.Where(s => s != "")) + "\n"));

    /// <summary>
    /// Lists depth first: each active child, then its own active parts. An inactive child hides its
    /// whole subtree.
    /// </summary>
    static IEnumerable<string> Parts(GameObject parent) => Enumerable.Range(0, parent.transform.childCount)
        .Select(i => parent.transform.GetChild(i).gameObject)
        .Where(child => child.activeSelf)
        .SelectMany(child => Parts(child).Prepend(child.name + Shown(child)));

    /// <summary>
    /// Only the first matching kind is shown, checked as Text, Slider, Image, Renderer, then
    /// Button. A slider at 0.8 prints " 0.80" in invariant culture, so the point never becomes a
    /// comma.
    /// </summary>
    static string Shown(GameObject part) =>
        part.GetComponent<Text>() is Text text ? $" \"{text.text}\"" :
        part.GetComponent<Slider>() is Slider slider ? " " + slider.value.ToString("0.00", CultureInfo.InvariantCulture) :
        part.GetComponent<Image>() is Image image ? $" [{image.overrideSprite?.name}]" :
        part.GetComponent<Renderer>() is Renderer renderer ? $" [{renderer.material?.name}]" :
        part.GetComponent<Button>() is Button button ? (button.enabled ? " (enabled)" : " (disabled)") : "";

    static GameObject Child(GameObject parent, string name, string tag = "Untagged")
    {
        var child = new GameObject(name) { tag = tag };
        child.transform.parent = parent.transform;
        return child;
    }

    static GameObject Closed(GameObject gameObject)
    {
        gameObject.SetActive(false);
        return gameObject;
    }

    static T[] Styles<T>(string format) where T : Object, new() =>
        Enumerable.Range(1, 4).Select(style => new T { name = string.Format(format, style) }).ToArray();
}
