using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu's coin total and shop window, which BikeSelect finds and uses.
/// </summary>
public class MainMenu : MonoBehaviour
{
    public Text totalCoins;
    public GameObject shopWindow;

    void Update()
    {
        // Shows the saved total each frame, so it is right from the start and after an ad reward
        // or an upgrade, which BikeSelect does not refresh.
        totalCoins.text = PlayerPrefs.GetInt("Coins").ToString();
    }
}
