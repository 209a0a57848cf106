/*
 * Runs a bike garage screen: browsing bikes, buying bikes, tyre rims and body paints with coins,
 * and buying stat upgrades, with coins, ownership, choices and stats all kept in PlayerPrefs. The
 * integer 4 stored under "Bike"+id, "RimPrice"+id+rim or "BodyPrice"+id+body marks that item as
 * owned, and every method builds these keys from the shared currentID. Start, Next and Previous
 * swap the spawned bike prefab through the spawn point, then checkMat, checkBodyMat, bodytexupdate
 * and checklocks re-read PlayerPrefs for the new bike to restyle its tagged tyre and body parts
 * and the lock icons. The panel, preview and buy methods are public UI entry points that need
 * Start to have run first, because the buy methods use the mainMenu it finds.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Most PlayerPrefs keys here end in currentID itself, so rim 3 of bike 2 is "RimPrice23"; the stat
/// keys instead end in currentID plus one, so bike 0 reads "Vehspeed1".
/// </summary>
public class BikeSelect : MonoBehaviour
{
	
    /// <summary>
    /// Its Button component is enabled only while the shown bike is owned, in SelectBike and
    /// BuyCurrentBike.
    /// </summary>
    public GameObject selectionIcons;
    /// <summary>
    /// _lock, unlockButton, priceImage and futer are switched together: all shown while the current
    /// bike's "Bike" key is not 4 and all hidden once it is.
    /// </summary>
    public GameObject _lock;
    public GameObject unlockButton;
    public GameObject priceImage;
    /// <summary>
    /// Shown while the previewed rim or body selection is not owned by the current bike, hidden
    /// once it is.
    /// </summary>
    public GameObject _rimPriceImage;
    public GameObject bodypriceImage;

   	/// <summary>
   	/// Looked up in Start; BuyCurrentRim, BuyCurrentbody and BuyCurrentBike write its totalCoins
   	/// text and open its shopWindow, so they depend on Start having run.
   	/// </summary>
   	MainMenu mainMenu;
    /// <summary>
    /// Prefab per bike, indexed by currentID; Next and Previous wrap around using its length.
    /// </summary>
    public GameObject[] bikes; 
    public Transform spawnPoint;    
    /// <summary>
    /// Index of the bike shown; shared by every method as the array index and PlayerPrefs key
    /// suffix.
    /// </summary>
    private int currentID = 0;

    /// <summary>
    /// bikePrices is indexed by currentID, while rimprice and bodyprice are indexed by selection
    /// minus 2, so rimprice[0] is the price of rim 2 and selection 1 has no price entry.
    /// </summary>
    public int[] bikePrices;
    public int[] rimprice;
	public int[] bodyprice;
    public Text currentBikePrice;
    public Text currentRimPrice;
    public Text currentBodyPrice;
    /// <summary>
    /// Divisors that turn each stat into a slider fraction, e.g. a speed of 60 gives 60 / 150 =
    /// 0.4.
    /// </summary>
    public float maxspeed = 150, maxhandling = 30, maxengine = 5000, maxbreak = 15000, maxnitro = 150;
    /// <summary>
    /// Stats of the current bike, filled by calculateProgressBars and updated by upgrade before the
    /// sliders are recomputed.
    /// </summary>
    public float valspeed, valbreak, valengine, valhandling, valnitro;

    /// <summary>
    /// Re-found by the "Ftyre" and "Btyre" tags whenever tyres are restyled, because each bike
    /// switch spawns a new prefab.
    /// </summary>
    public  GameObject FrontTyre;
    public  GameObject BackTyre;
    public GameObject BodyMaterial;
	/// <summary>
	/// Refilled with every object tagged "BodyMat" before each body restyle, so it always refers to
	/// the currently spawned bike.
	/// </summary>
	public GameObject[] BodyMaterial1;
    public GameObject settingpanel;
    public GameObject rimpanel;
    public GameObject bodypanel;
    public GameObject enginepanel;
    public GameObject futer;
    /// <summary>
    /// Tyre materials for rim selections 1, 2, 3 and 4, in that order, used by checkMat and
    /// Tyrematerial.
    /// </summary>
    public Material yalla, yabargulla, tigardum, gardergarden;
	/// <summary>
	/// bodymat1 to bodymat5 belong to currentID 0 to 4; within one array, body selection n uses
	/// entry n - 1.
	/// </summary>
	public Material[] bodymat1,bodymat2,bodymat3,bodymat4,bodymat5;
    /// <summary>
    /// Button sprites per bike in the same currentID order; each array needs at least as many
    /// entries as bodytexbtn.
    /// </summary>
    public Sprite[] bodyonetxt, bodytwotxt, bodythreetxt, bodyfourtxt, bodyfivetxt;
    public GameObject[] bodytexbtn;
    /// <summary>
    /// Slider order is speed, handling, engine, brake, nitro, which differs from the val order used
    /// by upgrade (speed, engine, brake, handling, nitro).
    /// </summary>
    public Slider[] VehicleSliders;
    /// <summary>
    /// Entry i stands for selection i + 1, so Bodylock[0] and rimlock[0] belong to selection 1.
    /// </summary>
    public GameObject[] Bodylock;
    public GameObject[] rimlock;    
    public Texture yallaa, yabargullaa;
    /// <summary>
    /// Selections are numbered from 1; both start at 1 until Tyrematerial or Bodymaterials change
    /// them.
    /// </summary>
    private int _selectedRimIndex = 1;
	private int selectedbodyIndex = 1;

    void Start()
    {
		// Writes 4 under "Bike0" on every start, so bike 0 is owned from the first launch on.
		PlayerPrefs.SetInt("Bike" + 0.ToString(),4);
		//setting initial applied material as 0
		if (!PlayerPrefs.HasKey("AplliedMat" + currentID.ToString()))
		{
			// These two checks run before currentID is loaded below, while it still holds 0, so
			// they seed only bike 0's keys; the value 0 matches no case in checkMat or
			// checkBodyMat, leaving the prefab's own materials.
			PlayerPrefs.SetInt("AplliedMat" + currentID.ToString(), 0);
		}
		if (!PlayerPrefs.HasKey("AplliedBodyMat" + currentID.ToString()))
		{
			PlayerPrefs.SetInt("AplliedBodyMat" + currentID.ToString(), 0);
		}	

		// GetInt returns 0 when "CurrentBike" was never saved, so a fresh install starts on bike
		// 0.
		currentID = PlayerPrefs.GetInt("CurrentBike");
        calculateProgressBars();
        mainMenu = FindObjectOfType<MainMenu>();
        // With the selection still at 1, this reads e.g. "RimPrice21" for bike 2 and hides the rim
        // price when that rim is owned.
        if (PlayerPrefs.GetInt("RimPrice" + currentID.ToString() + _selectedRimIndex).Equals(4))
        {
            _rimPriceImage.SetActive(false);
        }
		if (PlayerPrefs.GetInt("BodyPrice" + currentID.ToString() + selectedbodyIndex).Equals(4))
		{
			bodypriceImage.SetActive(false);
		}
        // Same lock visibility switch that Next and Previous apply after changing bike.
        if (PlayerPrefs.GetInt("Bike" + currentID.ToString()) == 4)
        {
            unlockButton.SetActive(false);
            priceImage.SetActive(false);
            _lock.SetActive(false);
            futer.SetActive(false);
        }
        else
        {
            unlockButton.SetActive(true);
            priceImage.SetActive(true);
            _lock.SetActive(true);
            futer.SetActive(true);
        }
		bodytexupdate();
        // The price text is set for owned bikes too, but its image is hidden above when the bike
        // is owned.
        currentBikePrice.text = bikePrices[currentID].ToString() + " COINS";
        // Skips the destroy when no Player-tagged object exists; DestroyImmediate removes the old
        // bike at once, so the tag lookups after the spawn do not find its parts.
        if (GameObject.FindGameObjectWithTag("Player"))
        {
            DestroyImmediate(GameObject.FindGameObjectWithTag("Player"));
        }
        // The bike is spawned before checkMat and checkBodyMat because both find the parts to
        // restyle by tag on this new instance.
        Instantiate(bikes[currentID], spawnPoint.position, spawnPoint.rotation);
        checkMat();
		checkBodyMat ();
        bodytexupdate();
        checklocks();
    }
    void Update()
    {
        // Polls the rewardvdo flag each frame. A 1 grants 300 to the "Coins" key and a 2 only
        // clears the flag. Resetting the flag to 0 before adding the coins gives exactly one grant
        // per flag set.
        if (PlayerPrefs.GetInt("rewardvdo", 0) == 1)
        {
            PlayerPrefs.SetInt("rewardvdo", 0);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) + 300);
        }
        else if (PlayerPrefs.GetInt("rewardvdo", 0) == 2)
        {
            PlayerPrefs.SetInt("rewardvdo", 0);
        }
    }
 

    /// <summary>
    /// Applies the saved tyre choice: AplliedMat 1 to 4 puts yalla, yabargulla, tigardum or
    /// gardergarden on both tyres, and 0 or any other value leaves the tyres as the prefab made
    /// them. Needs a bike already spawned, since both tyres come from tag lookups.
    /// </summary>
    void checkMat()
    {
        FrontTyre = GameObject.FindGameObjectWithTag("Ftyre");
        BackTyre = GameObject.FindGameObjectWithTag("Btyre");
        print("applied mat : " + PlayerPrefs.GetInt("AplliedMat" + currentID.ToString()));
        switch (PlayerPrefs.GetInt("AplliedMat" + currentID.ToString()))
        {
            case 1:
			FrontTyre.GetComponent<Renderer>().material = yalla;
				BackTyre.GetComponent<Renderer>().material = yalla;
				print("onemat");
                break;
            case 2:
			FrontTyre.GetComponent<Renderer>().material = yabargulla;
				BackTyre.GetComponent<Renderer>().material = yabargulla;
				print ("twomat");
                break;
            case 3:
			FrontTyre.GetComponent<Renderer>().material = tigardum;
				BackTyre.GetComponent<Renderer>().material = tigardum;
				print ("threemat");
                break;
			case 4:
				FrontTyre.GetComponent<Renderer>().material = gardergarden;
				BackTyre.GetComponent<Renderer>().material = gardergarden;
				print ("fourmat");
				break;
        }

    }

	/// <summary>
	/// Applies the saved body paint: an AplliedBodyMat value of n from 1 to 4 puts entry n - 1 of
	/// the current bike's bodymat array on every "BodyMat" object, e.g. bike 2 with value 3 gets
	/// bodymat3[2]. Value 0 or a currentID above 4 changes nothing.
	/// </summary>
	void checkBodyMat()
	{
		BodyMaterial1 = GameObject.FindGameObjectsWithTag("BodyMat");
		switch (PlayerPrefs.GetInt("AplliedBodyMat" + currentID.ToString()))
		{
		case 1:
			for (int i = 0; i <=  BodyMaterial1.Length-1; i++) 
			{
				if (currentID == 0)
				{
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat1[0]; 
				}
				else if (currentID == 1)
				{
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat2[0]; 
				}
				else if (currentID == 2)
				{
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat3[0]; 
				}
				else if (currentID == 3)
				{
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat4[0]; 
				}
				else if (currentID == 4)
				{
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat5[0]; 
				}
			}

			break;
		case 2:
			for (int i = 0; i <=  BodyMaterial1.Length-1; i++) 
			{
				if (currentID == 0)
				{
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat1[1]; 
				}
				else if (currentID == 1)
				{
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat2[1]; 
				}
				else if (currentID == 2)
				{
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat3[1]; 
				}
				else if (currentID == 3)
				{
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat4[1]; 
				}
				else if (currentID == 4)
				{
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat5[1]; 
				}
			}

			break;
		case 3:
			for (int i = 0; i <=  BodyMaterial1.Length-1; i++) 
			{
				if (currentID == 0)
				{
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat1[2]; 
				}
				else if (currentID == 1)
				{
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat2[2]; 
				}
				else if (currentID == 2)
				{
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat3[2]; 
				}
				else if (currentID == 3)
				{
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat4[2]; 
				}
				else if (currentID == 4)
				{
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat5[2]; 
				}
			}

			break;
		case 4:
			for (int i = 0; i <=  BodyMaterial1.Length-1; i++) 
			{
				if (currentID == 0)
				{
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat1[3]; 
				}
				else if (currentID == 1)
				{
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat2[3]; 
				}
				else if (currentID == 2)
				{
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat3[3]; 
				}
				else if (currentID == 3)
				{
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat4[3]; 
				}
				else if (currentID == 4)
				{
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat5[3]; 
				}
			}

			break;
		}

	}
    /// <summary>
    /// Sets the body choice buttons' sprites from the current bike's sprite array; button i shows
    /// sprite i, and a currentID above 4 leaves the sprites as they were.
    /// </summary>
    void bodytexupdate()
    {
		if (currentID == 0)
			{
				for (int i = 0; i <= bodytexbtn.Length - 1; i++)
				{
					bodytexbtn[i].GetComponent<Image>().overrideSprite = bodyonetxt[i];
				}
			}
		else if (currentID == 1)
		{
			for (int i = 0; i <= bodytexbtn.Length - 1; i++)
			{
				bodytexbtn[i].GetComponent<Image>().overrideSprite = bodytwotxt[i];
			}
		}
		else if (currentID == 2)
		{
			for (int i = 0; i <= bodytexbtn.Length - 1; i++)
			{
				bodytexbtn[i].GetComponent<Image>().overrideSprite = bodythreetxt[i];
			}
		}
		else if (currentID == 3)
		{
			for (int i = 0; i <= bodytexbtn.Length - 1; i++)
			{
				bodytexbtn[i].GetComponent<Image>().overrideSprite = bodyfourtxt[i];
			}
		}
		else if (currentID == 4)
		{
			for (int i = 0; i <= bodytexbtn.Length - 1; i++)
			{
				bodytexbtn[i].GetComponent<Image>().overrideSprite = bodyfivetxt[i];
			}
		}
    }

    /// <summary>
    /// Loads the current bike's five stats, each with a per-bike default equal to the starting
    /// value upgrade assumes, then sets the sliders. For currentID 5 no branch matches, so the val
    /// fields keep their last values, such as those just written by upgrade.
    /// </summary>
    void calculateProgressBars()
    {
        if (currentID == 0)
        {
            valspeed = PlayerPrefs.GetFloat("Vehspeed1", 60);
            valengine = PlayerPrefs.GetFloat("velengine1", 2000);
            valbreak = PlayerPrefs.GetFloat("Vehbreak1", 6000);
            valhandling = PlayerPrefs.GetFloat("Vehhandling1", 20);
            valnitro = PlayerPrefs.GetFloat("Vehnitro1", 60);
        }
        else if (currentID == 1)
        {
            valspeed = PlayerPrefs.GetFloat("Vehspeed2", 80);
            valengine = PlayerPrefs.GetFloat("velengine2", 2500);
            valbreak = PlayerPrefs.GetFloat("Vehbreak2", 7000);
            valhandling = PlayerPrefs.GetFloat("Vehhandling2", 22);
            valnitro = PlayerPrefs.GetFloat("Vehnitro2", 80);
        }
        else if (currentID == 2)
        {
            valspeed = PlayerPrefs.GetFloat("Vehspeed3", 100);
            valengine = PlayerPrefs.GetFloat("velengine3", 3000);
            valbreak = PlayerPrefs.GetFloat("Vehbreak3", 8000);
            valhandling = PlayerPrefs.GetFloat("Vehhandling3", 23);
            valnitro = PlayerPrefs.GetFloat("Vehnitro3", 100);
        }
        else if (currentID == 3)
        {
            valspeed = PlayerPrefs.GetFloat("Vehspeed4", 120);
            valengine = PlayerPrefs.GetFloat("velengine4", 3500);
            valbreak = PlayerPrefs.GetFloat("Vehbreak4", 10000);
            valhandling = PlayerPrefs.GetFloat("Vehhandling4", 24);
            valnitro = PlayerPrefs.GetFloat("Vehnitro4", 130);
        }
        else if (currentID == 4)
        {
            valspeed = PlayerPrefs.GetFloat("Vehspeed5", 160);
            valengine = PlayerPrefs.GetFloat("velengine5", 4500);
            valbreak = PlayerPrefs.GetFloat("Vehbreak5", 14000);
            valhandling = PlayerPrefs.GetFloat("Vehhandling5", 30);
            valnitro = PlayerPrefs.GetFloat("Vehnitro5", 150);
        }
        // A stat can exceed its max after upgrades, e.g. bike 4 speed 180 / 150 = 1.2; Unity's
        // Slider clamps the value to its own min and max range.
        VehicleSliders[0].value = valspeed / maxspeed;
        VehicleSliders[1].value = valhandling / maxhandling;
        VehicleSliders[2].value = valengine / maxengine;
        VehicleSliders[3].value = valbreak / maxbreak;
        VehicleSliders[4].value = valnitro / maxnitro;
        print("vehicleslider" + VehicleSliders[4].value);
    }
    /// <summary>
    /// Toggles the settings panel; opening it closes the engine, body and rim panels, so these
    /// openers show one panel at a time.
    /// </summary>
    public void Setting()
    {
        if (settingpanel.activeInHierarchy)
        {

            settingpanel.SetActive(false);

        }
        else
        {
            settingpanel.SetActive(true);
            enginepanel.SetActive(false);
            bodypanel.SetActive(false);
            rimpanel.SetActive(false);
        }
    }
    /// <summary>
    /// Same toggle rule as Setting, for the engine panel.
    /// </summary>
    public void engine()
    {
        if (enginepanel.activeInHierarchy)
        {
            enginepanel.SetActive(false);

        }
        else
        {
            settingpanel.SetActive(false);
            enginepanel.SetActive(true);
            bodypanel.SetActive(false);
            rimpanel.SetActive(false);
        }
    }

	/// <summary>
	/// Opens or closes the body panel, but only for an owned bike; the ownership seeding at the top
	/// runs even for a locked bike.
	/// </summary>
	public void body1()
	{
		// When the current selection has never been priced for this bike, it is recorded as owned,
		// so with the starting index 1 body 1 becomes free on first open.
		if (!PlayerPrefs.HasKey("BodyPrice" + currentID.ToString() + selectedbodyIndex.ToString()))
		{
			PlayerPrefs.SetInt("BodyPrice" + currentID.ToString() + selectedbodyIndex.ToString(), 4);
		}
		if (PlayerPrefs.GetInt("Bike" + currentID.ToString()) == 4)
		{
			if (bodypanel.activeInHierarchy)
			{

				bodypanel.SetActive(false);

			}
			else
			{
				settingpanel.SetActive(false);
				enginepanel.SetActive(false);
				bodypanel.SetActive(true);
				rimpanel.SetActive(false);

				// The loop reads and toggles only index a, which stays 0, after "body0" has just
				// been set to 1; the full lock refresh for all entries is done by checklocks.
				int a = 0;
				PlayerPrefs.SetInt("body" + a, 1);
				for (int i = 0; i <= Bodylock.Length - 1; i++)
				{
					if (PlayerPrefs.GetInt("body" + a, 0) == 1)
					{
						Bodylock[a].SetActive(false);
					}
					else
					{
						Bodylock[a].SetActive(true);
					}
				}
			}
		}
	}
/// <summary>
/// Rim counterpart of body1: seeds ownership of the current rim selection if unset, and only for an
/// owned bike toggles the rim panel and refreshes the rim locks.
/// </summary>
public void rim()
    {
        // With the starting _selectedRimIndex of 1 this makes rim 1 owned for the bike on first
        // open; a never-set key reads as 0, not 4.
        if (!PlayerPrefs.HasKey("RimPrice" + currentID.ToString() + _selectedRimIndex.ToString()))
        {
            PlayerPrefs.SetInt("RimPrice" + currentID.ToString() + _selectedRimIndex.ToString(), 4);
        }
        if (PlayerPrefs.GetInt("Bike" + currentID.ToString()) == 4)
        {
            if (rimpanel.activeInHierarchy)
            {
                

				rimpanel.SetActive(false);

            }
            else
            {
                settingpanel.SetActive(false);
                enginepanel.SetActive(false);
                bodypanel.SetActive(false);

				rimpanel.SetActive(true);
                // The rim price image is hidden on open; rimStatusCheck shows it again when an
                // unowned rim is previewed.
                _rimPriceImage.SetActive(false);
                // rimlock[i] follows rim i + 1, e.g. on bike 1 entry 0 reads "RimPrice11"; a lock
                // is hidden only when that key holds 4.
                for (int i = 0; i <= rimlock.Length - 1; i++)
                {
                    print("val: " + PlayerPrefs.GetInt("RimPrice" + currentID.ToString() + (i + 1)));
                    if (PlayerPrefs.GetInt("RimPrice" + currentID.ToString() + (i + 1)).Equals(4))
                    {
                        rimlock[i].SetActive(false);
                    }
                    else
                    {
                        rimlock[i].SetActive(true);
                    }
                }
            }
        }

    }

    /// <summary>
    /// Buys the previewed rim for an owned bike. Expects _selectedRimIndex to be 2 or more, as set
    /// by Tyrematerial, since the price is rimprice[_selectedRimIndex - 2]; e.g. rim 3 costs
    /// rimprice[1], unlocks rimlock[2], writes "RimPrice" + id + "3" = 4 and makes 3 the applied
    /// tyre material.
    /// </summary>
    public void BuyCurrentRim()
    {
        if (PlayerPrefs.GetInt("Bike" + currentID.ToString()) == 4)
        {
            // The balance is checked against the same price that is subtracted below, so this path
            // cannot take Coins below zero.
            if (PlayerPrefs.GetInt("Coins") >= rimprice[_selectedRimIndex - 2])
            {
                rimlock[_selectedRimIndex - 1].SetActive(false);
                PlayerPrefs.SetInt("RimPrice" + currentID.ToString() + _selectedRimIndex.ToString(), 4);
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - rimprice[_selectedRimIndex - 2]);
                PlayerPrefs.SetInt("AplliedMat" + currentID.ToString(), _selectedRimIndex);
                // The coin label is refreshed from the stored balance after the deduction, through
                // the mainMenu found in Start.
                mainMenu.totalCoins.text = PlayerPrefs.GetInt("Coins").ToString();
                _rimPriceImage.SetActive(false);
            }
            else
            {
                // When coins are short, nothing is bought and the shop window opens instead.
                mainMenu.shopWindow.SetActive(true);
            }
        }
    }
	/// <summary>
	/// Body counterpart of BuyCurrentRim: for an owned bike and enough coins it unlocks
	/// Bodylock[selectedbodyIndex - 1], marks the body owned, subtracts bodyprice[selectedbodyIndex
	/// - 2] and saves the body as applied. It expects selectedbodyIndex of 2 or more.
	/// </summary>
	public void BuyCurrentbody()
	{
		if (PlayerPrefs.GetInt("Bike" + currentID.ToString()) == 4)
		{
			if (PlayerPrefs.GetInt("Coins") >= bodyprice[selectedbodyIndex -2] )
			{
				Bodylock[selectedbodyIndex - 1].SetActive(false);
					PlayerPrefs.SetInt("BodyPrice" + currentID.ToString() + selectedbodyIndex.ToString(), 4);
				print ("selectedbody :" + selectedbodyIndex);
				PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - bodyprice[selectedbodyIndex-2]);
				PlayerPrefs.SetInt("AplliedBodyMat" + currentID.ToString(),selectedbodyIndex);
				mainMenu.totalCoins.text = PlayerPrefs.GetInt("Coins").ToString();
				bodypriceImage.SetActive(false);
			}
			else
			{
				mainMenu.shopWindow.SetActive(true);
			}
		}
	}

    /// <summary>
    /// Previews rim selection materials (1 to 4) on both tyres and stores it in _selectedRimIndex
    /// for BuyCurrentRim. rimStatusCheck shows the price image for unowned rims, and selections 2
    /// to 4 show rimprice[materials - 2], e.g. 4 shows rimprice[2]; selection 1 leaves the price
    /// text unchanged.
    /// </summary>
    public void Tyrematerial(int materials)
    {
        _selectedRimIndex = materials;
        FrontTyre = GameObject.FindGameObjectWithTag("Ftyre");
        BackTyre = GameObject.FindGameObjectWithTag("Btyre");
        if (materials == 1)
        {
            rimStatusCheck(materials);
         
            FrontTyre.GetComponent<Renderer>().material = yalla;
            BackTyre.GetComponent<Renderer>().material = yalla;
        }
        if (materials == 2)
        {
            rimStatusCheck(materials);
            currentRimPrice.text = string.Empty + rimprice[materials - 2];
            FrontTyre.GetComponent<Renderer>().material = yabargulla;
            BackTyre.GetComponent<Renderer>().material = yabargulla;

        }
        if (materials == 3)
        {
            rimStatusCheck(materials);
            currentRimPrice.text = string.Empty + rimprice[materials - 2];

            FrontTyre.GetComponent<Renderer>().material = tigardum;
            BackTyre.GetComponent<Renderer>().material = tigardum;
        }
        if (materials == 4)
        {
            rimStatusCheck(materials);
            currentRimPrice.text = string.Empty + rimprice[materials - 2];

            FrontTyre.GetComponent<Renderer>().material = gardergarden;
            BackTyre.GetComponent<Renderer>().material = gardergarden;
        }
        // Only an owned rim is saved as applied; an unowned one stays a preview, and the next
        // checkMat call after a bike switch puts the saved material back.
        if (PlayerPrefs.GetInt("RimPrice" + currentID.ToString() + _selectedRimIndex.ToString()).Equals(4))
        {
            PlayerPrefs.SetInt("AplliedMat" + currentID.ToString(), _selectedRimIndex);
            print("valuehfjhf  " + PlayerPrefs.GetInt("AplliedMat" + currentID.ToString()));

        }

    }
	/// <summary>
	/// Previews body selection materials (1 to 4) on every "BodyMat" object using the current
	/// bike's bodymat array at index materials - 1, and stores it in selectedbodyIndex for
	/// BuyCurrentbody. Selections 2 to 4 show bodyprice[materials - 2]; selection 1 hides the price
	/// image right after the status check.
	/// </summary>
	public void Bodymaterials(int materials)
	{
		selectedbodyIndex = materials;//body material selection index
		BodyMaterial1 = GameObject.FindGameObjectsWithTag("BodyMat");
			print("current :"+currentID);
			if (currentID == 0) {
				if (materials == 1) {
					bodyStatusCheck (materials);
					bodypriceImage.SetActive (false);
					for (int i = 0; i <= BodyMaterial1.Length - 1; i++) {
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat1[materials-1]; 
					}
				} else if (materials == 2) {
					bodyStatusCheck (materials);
					currentBodyPrice.text = string.Empty + bodyprice [materials - 2];
					for (int i = 0; i <= BodyMaterial1.Length - 1; i++) {
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat1[materials-1]; 
					}
				} else if (materials == 3) {
					bodyStatusCheck (materials);
					currentBodyPrice.text = string.Empty + bodyprice [materials - 2];
					for (int i = 0; i <= BodyMaterial1.Length - 1; i++) {
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat1[materials-1]; 
					}
				} else if (materials == 4) {
					bodyStatusCheck (materials);
					currentBodyPrice.text = string.Empty + bodyprice [materials - 2];
					for (int i = 0; i <= BodyMaterial1.Length - 1; i++) {
					BodyMaterial1[i].GetComponent<Renderer>().material=bodymat1[materials-1]; 
					}
				}
			} else if (currentID == 1) {
				if (materials == 1) {
					bodyStatusCheck (materials);
					bodypriceImage.SetActive (false);
					for (int i = 0; i <= BodyMaterial1.Length - 1; i++) {
						BodyMaterial1[i].GetComponent<Renderer>().material=bodymat2[materials-1]; 
					}
				} else if (materials == 2) {
					bodyStatusCheck (materials);
					currentBodyPrice.text = string.Empty + bodyprice [materials - 2];
					for (int i = 0; i <= BodyMaterial1.Length - 1; i++) {
						BodyMaterial1[i].GetComponent<Renderer>().material=bodymat2[materials-1]; 
					}
				} else if (materials == 3) {
					bodyStatusCheck (materials);
					currentBodyPrice.text = string.Empty + bodyprice [materials - 2];
					for (int i = 0; i <= BodyMaterial1.Length - 1; i++) {
						BodyMaterial1[i].GetComponent<Renderer>().material=bodymat2[materials-1]; 
					}
				} else if (materials == 4) {
					bodyStatusCheck (materials);
					currentBodyPrice.text = string.Empty + bodyprice [materials - 2];
					for (int i = 0; i <= BodyMaterial1.Length - 1; i++) {
						BodyMaterial1[i].GetComponent<Renderer>().material=bodymat2[materials-1]; 
					}
				}
			} else if (currentID == 2) {
				if (materials == 1) {
					bodyStatusCheck (materials);
					bodypriceImage.SetActive (false);
					for (int i = 0; i <= BodyMaterial1.Length - 1; i++) {
						BodyMaterial1[i].GetComponent<Renderer>().material=bodymat3[materials-1]; 
					}
				} else if (materials == 2) {
					bodyStatusCheck (materials);
					currentBodyPrice.text = string.Empty + bodyprice [materials - 2];
					for (int i = 0; i <= BodyMaterial1.Length - 1; i++) {
						BodyMaterial1[i].GetComponent<Renderer>().material=bodymat3[materials-1]; 
					}
				} else if (materials == 3) {
					bodyStatusCheck (materials);
					currentBodyPrice.text = string.Empty + bodyprice [materials - 2];
					for (int i = 0; i <= BodyMaterial1.Length - 1; i++) {
						BodyMaterial1[i].GetComponent<Renderer>().material=bodymat3[materials-1]; 
					}
				} else if (materials == 4) {
					bodyStatusCheck (materials);
					currentBodyPrice.text = string.Empty + bodyprice [materials - 2];
					for (int i = 0; i <= BodyMaterial1.Length - 1; i++) {
						BodyMaterial1[i].GetComponent<Renderer>().material=bodymat3[materials-1]; 
					}
				}
			} else if (currentID == 3) {
				if (materials == 1) {
					bodyStatusCheck (materials);
					bodypriceImage.SetActive (false);
					for (int i = 0; i <= BodyMaterial1.Length - 1; i++) {
						BodyMaterial1[i].GetComponent<Renderer>().material=bodymat4[materials-1]; 
					}
				} else if (materials == 2) {
					bodyStatusCheck (materials);
					currentBodyPrice.text = string.Empty + bodyprice [materials - 2];
					for (int i = 0; i <= BodyMaterial1.Length - 1; i++) {
						BodyMaterial1[i].GetComponent<Renderer>().material=bodymat4[materials-1]; 
					}
				} else if (materials == 3) {
					bodyStatusCheck (materials);
					currentBodyPrice.text = string.Empty + bodyprice [materials - 2];
					for (int i = 0; i <= BodyMaterial1.Length - 1; i++) {
						BodyMaterial1[i].GetComponent<Renderer>().material=bodymat4[materials-1]; 
					}
				} else if (materials == 4) {
					bodyStatusCheck (materials);
					currentBodyPrice.text = string.Empty + bodyprice [materials - 2];
					for (int i = 0; i <= BodyMaterial1.Length - 1; i++) {
						BodyMaterial1[i].GetComponent<Renderer>().material=bodymat4[materials-1]; 
					}
				}
			} else if (currentID == 4) {
				if (materials == 1) {
					bodyStatusCheck (materials);
					bodypriceImage.SetActive (false);
					for (int i = 0; i <= BodyMaterial1.Length - 1; i++) {
						BodyMaterial1[i].GetComponent<Renderer>().material=bodymat5[materials-1]; 
					}
				} else if (materials == 2) {
					bodyStatusCheck (materials);
					currentBodyPrice.text = string.Empty + bodyprice [materials - 2];
					for (int i = 0; i <= BodyMaterial1.Length - 1; i++) {
						BodyMaterial1[i].GetComponent<Renderer>().material=bodymat5[materials-1]; 
					}
				} else if (materials == 3) {
					bodyStatusCheck (materials);
					currentBodyPrice.text = string.Empty + bodyprice [materials - 2];
					for (int i = 0; i <= BodyMaterial1.Length - 1; i++) {
						BodyMaterial1[i].GetComponent<Renderer>().material=bodymat5[materials-1]; 
					}
				} else if (materials == 4) {
					bodyStatusCheck (materials);
					currentBodyPrice.text = string.Empty + bodyprice [materials - 2];
					for (int i = 0; i <= BodyMaterial1.Length - 1; i++) {
						BodyMaterial1[i].GetComponent<Renderer>().material=bodymat5[materials-1]; 
					}
				}
			}
		// "BodyMat" plus id is written for any selection, owned or not, while the applied body
		// below is saved only for an owned one.
		PlayerPrefs.SetInt ("BodyMat" + currentID.ToString (), selectedbodyIndex);

		if (PlayerPrefs.GetInt("BodyPrice" + currentID.ToString() + selectedbodyIndex.ToString()).Equals(4))
		{
			PlayerPrefs.SetInt("AplliedBodyMat" + currentID.ToString(), selectedbodyIndex);
		}
	}
	
	/// <summary>
	/// Shows the rim price image when rim val of the current bike is not owned, e.g. val 2 on bike
	/// 0 reads "RimPrice02".
	/// </summary>
	void rimStatusCheck(int val)
    {
        if (PlayerPrefs.GetInt("RimPrice" + currentID.ToString() + val.ToString()).Equals(4))
        {
            _rimPriceImage.SetActive(false);
        }
        else
        {
            _rimPriceImage.SetActive(true);
        }
    }
	/// <summary>
	/// Shows the body price image when body val of the current bike is not owned.
	/// </summary>
	void bodyStatusCheck(int val)
	{
		if (PlayerPrefs.GetInt("BodyPrice" + currentID.ToString() + val.ToString()).Equals(4))
		{
			bodypriceImage.SetActive(false);
		}
		else
		{
			bodypriceImage.SetActive(true);
		}
	}
    /// <summary>
    /// Rebuilds every rim and body lock icon for the current bike from its ownership keys; entry i
    /// tests selection i + 1, so a fresh bike shows all locks until a key holds 4.
    /// </summary>
    void checklocks()
    {
        for (int i = 0; i <= rimlock.Length - 1; i++)
        {
            if (PlayerPrefs.GetInt("RimPrice" + currentID.ToString() + (i + 1)).Equals(4))
            {
                rimlock[i].SetActive(false);
            }
            else
            {
                rimlock[i].SetActive(true);
            }
        }

		for (int i = 0; i <= Bodylock.Length - 1; i++)
		{
			if (PlayerPrefs.GetInt("BodyPrice" + currentID.ToString() + (i + 1)).Equals(4))
			{
				Bodylock[i].SetActive(false);
			}
			else
			{
				Bodylock[i].SetActive(true);
			}
		}
    }

    
    /// <summary>
    /// Moves to the next bike and wraps to 0 after the last one, e.g. with five bikes 4 goes to 0.
    /// It then respawns the bike, reloads the stats, switches the lock visuals and reapplies the
    /// saved tyre, body and lock state.
    /// </summary>
    public void Next()
    {
		if (bikes.Length - 1 != currentID)
		{
			currentID++;
		}
		else
		{
			currentID = 0;
		}
			
        // SelectBike respawns the prefab, so the restyle calls after it find the new bike's tagged
        // parts.
        SelectBike(currentID);
        calculateProgressBars();
        if (PlayerPrefs.GetInt("Bike" + currentID.ToString()).Equals(4))
        {
            unlockButton.SetActive(false);
            priceImage.SetActive(false);
            _lock.SetActive(false);
            futer.SetActive(false);
        }
		else
        {
            unlockButton.SetActive(true);
            priceImage.SetActive(true);
            _lock.SetActive(true);
            futer.SetActive(true);
            // For a locked bike the body and rim panels are closed, so customisation is only left
            // open for owned bikes.
            if (bodypanel.activeSelf)
            {
                bodypanel.SetActive(false);
            }
            if (rimpanel.activeSelf)
            {
                rimpanel.SetActive(false);
            }
        }

		// Hidden on every switch; the body price shows again only after a new preview through
		// Bodymaterials.
		bodypriceImage.SetActive (false);
        checkMat();
		checkBodyMat ();
        bodytexupdate();
        checklocks();
        // Only an owned bike can keep the rim panel open here, and rim would close an open panel,
        // so this call toggles it shut.
        if (rimpanel.activeInHierarchy) {
            rim();
        }
    }

    /// <summary>
    /// Mirror of Next: steps back and wraps from 0 to the last bike, e.g. with five bikes 0 goes to
    /// 4, then performs the same refresh sequence.
    /// </summary>
    public void Previous()
    {
		if (currentID != 0)
		{
			currentID--;
		}
		else
		{
			currentID =  bikes.Length - 1;
		}
            
        SelectBike(currentID);
        calculateProgressBars();
        if (PlayerPrefs.GetInt("Bike" + currentID.ToString()).Equals(4))
        {
            _lock.SetActive(false);
            unlockButton.SetActive(false);
            priceImage.SetActive(false);

            futer.SetActive(false);
        }
        else
        {
            _lock.SetActive(true);
            unlockButton.SetActive(true);
            priceImage.SetActive(true);
            futer.SetActive(true);
            if (bodypanel.activeSelf)
            {
                bodypanel.SetActive(false);
            }
            if (rimpanel.activeSelf)
            {
                rimpanel.SetActive(false);
            }
        }
		bodypriceImage.SetActive (false);
        checkMat();
        bodytexupdate();
		checkBodyMat ();
        checklocks();
        if (rimpanel.activeInHierarchy) {
            rim();
        }
    }

    /// <summary>
    /// Switches to bike id: sets its price text, replaces the spawned bike at the spawn point and
    /// enables the selection button only when the bike is owned.
    /// </summary>
    public void SelectBike(int id)
    {      
        currentID = id;
        currentBikePrice.text = bikePrices[currentID].ToString() + " COINS";
        UpdateSelection(currentID);
        
        // Removes the previous bike at once before spawning the new one at the spawn point, so
        // the tag lookups that follow find only the new bike's parts.
        DestroyImmediate(GameObject.FindGameObjectWithTag("Player"));     
        Instantiate(bikes[currentID], spawnPoint.position, spawnPoint.rotation);
        // "CurrentBike" is saved only for owned bikes, so browsing a locked bike does not change
        // the bike loaded on the next Start.
        if (PlayerPrefs.GetInt("Bike" + currentID.ToString()) == 4)
        {
            PlayerPrefs.SetInt("CurrentBike", currentID);
            futer.SetActive(false);
            selectionIcons.GetComponent<Button>().enabled = true;
        }
        else
        {
            selectionIcons.GetComponent<Button>().enabled = false;
        }
    }
    
    public void UpdateSelection(int id)
    {
        
    }
    
    /// <summary>
    /// Buys the current bike if it is not yet owned and the balance covers bikePrices[currentID];
    /// otherwise, for an unowned bike, opens the shop window, and for an owned bike does nothing.
    /// </summary>
    public void BuyCurrentBike()
    {
        if (PlayerPrefs.GetInt("Bike" + currentID.ToString()) != 4)
        {
			if (PlayerPrefs.GetInt("Coins")>= bikePrices[currentID])
            {
                _lock.SetActive(false);
                selectionIcons.GetComponent<Button>().enabled = true;
                futer.SetActive(false);
                // Marking the bike with 4 is what every other method checks, so rims, bodies and
                // selection open up for it from here on.
                PlayerPrefs.SetInt("Bike" + currentID.ToString(), 4);
                
				PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins") - bikePrices[currentID]);
                mainMenu.totalCoins.text = PlayerPrefs.GetInt("Coins").ToString();
                priceImage.SetActive(false);
                unlockButton.SetActive(false);
                // The bought bike also becomes the saved current bike.
                PlayerPrefs.SetInt("CurrentBike", currentID);
            }
            else
            {
                mainMenu.shopWindow.SetActive(true);
            }
        }
    }
   //Upgrade
    public void upgrade(int val)
    {
        print("New :" + val);
        // The player must hold the price of the chosen upgrade: 1000, 1200, 1400, 1600 or 2000
        // for speed, engine, brakes, handling or nitro on bikes 0 to 4, and 200 on id 5.
        if (PlayerPrefs.GetInt("Coins", 0) >= (currentID == 5 ? 200 : val == 4 ? 2000 : 1000 + 200 * val))
        {
            // Each stat rises by a fixed step while its stored value is at or below a threshold,
            // so the last step goes past it. For bike 0 speed, 60 becomes 70, 80, then 90, and 90
            // is above 80 so it stops. When a stat is capped, no coins are taken even though the
            // price check passed.
            if (currentID == 0)
            {
                print("cur1" + currentID);
                if (val == 0)
                {
                    if (PlayerPrefs.GetFloat("Vehspeed1", 60) <= 80)
                    {
                        PlayerPrefs.SetFloat("Vehspeed1", PlayerPrefs.GetFloat("Vehspeed1", 60) + 10);
                        valspeed = PlayerPrefs.GetFloat("Vehspeed1", 60);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 1000);
                        print("valspeed " + valspeed);

                    }
                }
                else if (val == 1)
                {
                    if (PlayerPrefs.GetFloat("velengine1", 2000) <= 2500)
                    {
                        PlayerPrefs.SetFloat("velengine1", PlayerPrefs.GetFloat("velengine1", 2000) + 250);
                        valengine = PlayerPrefs.GetFloat("velengine1", 2000);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 1200);
                    }

                }
                else if (val == 2)
                {
                    if (PlayerPrefs.GetFloat("Vehbreak1", 6000) <= 8000)
                    {
                        PlayerPrefs.SetFloat("Vehbreak1", PlayerPrefs.GetFloat("Vehbreak1", 6000) + 1000);
                        valbreak = PlayerPrefs.GetFloat("Vehbreak1", 6000);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 1400);
                    }
                }
                else if (val == 3)
                {
                    if (PlayerPrefs.GetFloat("Vehhandling1", 20) <= 22)
                    {
                        PlayerPrefs.SetFloat("Vehhandling1", PlayerPrefs.GetFloat("Vehhandling1", 20) + 1);
                        valhandling = PlayerPrefs.GetFloat("Vehhandling1", 20);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 1600);
                    }
                }
                else if (val == 4)
                {
                    if (PlayerPrefs.GetFloat("Vehnitro1", 60) <= 80)
                    {
                        PlayerPrefs.SetFloat("Vehnitro1", PlayerPrefs.GetFloat("Vehnitro1", 60) + 10);
                        valnitro = PlayerPrefs.GetFloat("Vehnitro1", 60);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 2000);
                    }
                }
            }
            else if (currentID == 1)
            {
                print("cur2" + currentID);
                if (val == 0)
                {
                    if (PlayerPrefs.GetFloat("Vehspeed2", 80) <= 100)
                    {
                        PlayerPrefs.SetFloat("Vehspeed2", PlayerPrefs.GetFloat("Vehspeed2", 80) + 10);
                        valspeed = PlayerPrefs.GetFloat("Vehspeed2", 80);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 1000);

                    }
                }
                else if (val == 1)
                {
                    if (PlayerPrefs.GetFloat("velengine2", 2500) <= 3000)
                    {
                        PlayerPrefs.SetFloat("velengine2", PlayerPrefs.GetFloat("velengine2", 2500) + 250);
                        valengine = PlayerPrefs.GetFloat("velengine2", 2500);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 1200);
                    }

                }
                else if (val == 2)
                {
                    if (PlayerPrefs.GetFloat("Vehbreak2", 7000) <= 10000)
                    {
                        PlayerPrefs.SetFloat("Vehbreak2", PlayerPrefs.GetFloat("Vehbreak2", 7000) + 1000);
                        valbreak = PlayerPrefs.GetFloat("Vehbreak2", 7000);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 1400);
                    }
                }
                else if (val == 3)
                {
                    if (PlayerPrefs.GetFloat("Vehhandling2", 22) <= 23)
                    {
                        PlayerPrefs.SetFloat("Vehhandling2", PlayerPrefs.GetFloat("Vehhandling2", 22) + 1);
                        valhandling = PlayerPrefs.GetFloat("Vehhandling2", 22);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 1600);
                    }
                }
                else if (val == 4)
                {
                    if (PlayerPrefs.GetFloat("Vehnitro2", 80) <= 100)
                    {
                        PlayerPrefs.SetFloat("Vehnitro2", PlayerPrefs.GetFloat("Vehnitro2", 80) + 20);
                        valnitro = PlayerPrefs.GetFloat("Vehnitro2", 80);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 2000);
                    }
                }
            }
            else if (currentID == 2)
            {
                if (val == 0)
                {
                    if (PlayerPrefs.GetFloat("Vehspeed3", 100) <= 120)
                    {
                        PlayerPrefs.SetFloat("Vehspeed3", PlayerPrefs.GetFloat("Vehspeed3", 100) + 10);
                        valspeed = PlayerPrefs.GetFloat("Vehspeed3", 100);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 1000);

                    }
                }
                else if (val == 1)
                {
                    if (PlayerPrefs.GetFloat("velengine3", 3000) <= 3500)
                    {
                        PlayerPrefs.SetFloat("velengine3", PlayerPrefs.GetFloat("velengine3", 3000) + 250);
                        valengine = PlayerPrefs.GetFloat("velengine3", 3000);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 1200);
                    }

                }
                else if (val == 2)
                {
                    if (PlayerPrefs.GetFloat("Vehbreak3", 8000) <= 12000)
                    {
                        PlayerPrefs.SetFloat("Vehbreak3", PlayerPrefs.GetFloat("Vehbreak3", 8000) + 1000);
                        valbreak = PlayerPrefs.GetFloat("Vehbreak3", 8000);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 1400);
                    }
                }
                else if (val == 3)
                {
                    if (PlayerPrefs.GetFloat("Vehhandling3", 23) <= 25)
                    {
                        PlayerPrefs.SetFloat("Vehhandling3", PlayerPrefs.GetFloat("Vehhandling3", 23) + 1);
                        valhandling = PlayerPrefs.GetFloat("Vehhandling3", 23);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 1600);
                    }
                }
                else if (val == 4)
                {
                    print("cur3" + currentID);
                    if (PlayerPrefs.GetFloat("Vehnitro3", 100) <= 130)
                    {
                        print("cur365768" + currentID);
                        PlayerPrefs.SetFloat("Vehnitro3", PlayerPrefs.GetFloat("Vehnitro3", 100) + 30);
                        valnitro = PlayerPrefs.GetFloat("Vehnitro3", 100);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 2000);
                    }
                }
            }
            else if (currentID == 3)
            {
                print("cur4" + currentID);
                if (val == 0)
                {
                    if (PlayerPrefs.GetFloat("Vehspeed4", 120) <= 140)
                    {
                        PlayerPrefs.SetFloat("Vehspeed4", PlayerPrefs.GetFloat("Vehspeed4", 120) + 10);
                        valspeed = PlayerPrefs.GetFloat("Vehspeed4", 120);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 1000);

                    }
                }
                else if (val == 1)
                {
                    if (PlayerPrefs.GetFloat("velengine4", 3500) <= 4000)
                    {
                        PlayerPrefs.SetFloat("velengine4", PlayerPrefs.GetFloat("velengine4", 3500) + 250);
                        valengine = PlayerPrefs.GetFloat("velengine4", 3500);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 1200);

                    }

                }
                else if (val == 2)
                {
                    if (PlayerPrefs.GetFloat("Vehbreak4", 10000) <= 14000)
                    {
                        PlayerPrefs.SetFloat("Vehbreak4", PlayerPrefs.GetFloat("Vehbreak4", 10000) + 1000);
                        valbreak = PlayerPrefs.GetFloat("Vehbreak4", 10000);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 1400);
                    }
                }
                else if (val == 3)
                {
                    if (PlayerPrefs.GetFloat("Vehhandling4", 24) <= 25)
                    {
                        PlayerPrefs.SetFloat("Vehhandling4", PlayerPrefs.GetFloat("Vehhandling4", 24) + 1);
                        valhandling = PlayerPrefs.GetFloat("Vehhandling4", 24);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 1600);
                    }
                }
                else if (val == 4)
                {
                    if (PlayerPrefs.GetFloat("Vehnitro4", 130) <= 150)
                    {
                        PlayerPrefs.SetFloat("Vehnitro4", PlayerPrefs.GetFloat("Vehnitro4", 130) + 2);
                        valnitro = PlayerPrefs.GetFloat("Vehnitro4", 130);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 2000);
                    }
                }
            }
            else if (currentID == 4)
            {
                print("cur5" + currentID);
                if (val == 0)
                {
                    if (PlayerPrefs.GetFloat("Vehspeed5", 160) <= 160)
                    {
                        PlayerPrefs.SetFloat("Vehspeed5", PlayerPrefs.GetFloat("Vehspeed5", 160) + 20);
                        valspeed = PlayerPrefs.GetFloat("Vehspeed5", 160);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 1000);

                    }
                }
                else if (val == 1)
                {
                    if (PlayerPrefs.GetFloat("velengine5", 4500) <= 4500)
                    {
                        PlayerPrefs.SetFloat("velengine5", PlayerPrefs.GetFloat("velengine5", 4500) + 250);
                        valengine = PlayerPrefs.GetFloat("velengine5", 4500);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 1200);
                    }

                }
                else if (val == 2)
                {
                    if (PlayerPrefs.GetFloat("Vehbreak5", 14000) <= 16000)
                    {
                        PlayerPrefs.SetFloat("Vehbreak5", PlayerPrefs.GetFloat("Vehbreak5", 14000) + 1000);
                        valbreak = PlayerPrefs.GetFloat("Vehbreak5", 14000);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 1400);
                    }
                }
                else if (val == 3)
                {
                    if (PlayerPrefs.GetFloat("Vehhandling5", 30) <= 30)
                    {
                        PlayerPrefs.SetFloat("Vehhandling5", PlayerPrefs.GetFloat("Vehhandling5", 30) + 2.5f);
                        valhandling = PlayerPrefs.GetFloat("Vehhandling5", 30);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 1600);
                    }
                }
                else if (val == 4)
                {
                    if (PlayerPrefs.GetFloat("Vehnitro5", 150) <= 170)
                    {
                        PlayerPrefs.SetFloat("Vehnitro5", PlayerPrefs.GetFloat("Vehnitro5", 150) + 20);
                        valnitro = PlayerPrefs.GetFloat("Vehnitro5", 150);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 2000);
                    }
                }
            }else if (currentID == 5)
            {
                print("cur6" + currentID);
                if (val == 0)
                {
                    if (PlayerPrefs.GetFloat("Vehspeed6", 160) <= 250)
                    {
                        PlayerPrefs.SetFloat("Vehspeed6", PlayerPrefs.GetFloat("Vehspeed6", 160) + 10);
                        valspeed = PlayerPrefs.GetFloat("Vehspeed6", 160);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 200);

                    }
                }
                else if (val == 1)
                {
                    if (PlayerPrefs.GetFloat("velengine6", 4500) <= 6000)
                    {
                        PlayerPrefs.SetFloat("velengine6", PlayerPrefs.GetFloat("velengine6", 4500) + 250);
                        valengine = PlayerPrefs.GetFloat("velengine6", 4500);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 200);
                    }

                }
                else if (val == 2)
                {
                    if (PlayerPrefs.GetFloat("Vehbreak6", 16000) <= 20000)
                    {
                        PlayerPrefs.SetFloat("Vehbreak6", PlayerPrefs.GetFloat("Vehbreak6", 16000) + 1000);
                        valbreak = PlayerPrefs.GetFloat("Vehbreak6", 16000);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 200);
                    }
                }
                else if (val == 3)
                {
                    if (PlayerPrefs.GetFloat("Vehhandling6", 30) <= 40)
                    {
                        PlayerPrefs.SetFloat("Vehhandling6", PlayerPrefs.GetFloat("Vehhandling6", 30) + 2.5f);
                        valhandling = PlayerPrefs.GetFloat("Vehhandling6", 30);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 200);
                    }
                }
                else if (val == 4)
                {
                    if (PlayerPrefs.GetFloat("Vehnitro6", 170) <= 190)
                    {
                        PlayerPrefs.SetFloat("Vehnitro6", PlayerPrefs.GetFloat("Vehnitro6", 170) + 20);
                        valnitro = PlayerPrefs.GetFloat("Vehnitro6", 170);
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - 200);
                    }
                }
            }
        }

        // Runs whether or not anything was bought; for bikes 0 to 4 it reloads the stats from
        // PlayerPrefs, and for id 5 it only redraws the sliders from the val fields set above.
        calculateProgressBars();

    }
    /// <summary>
    /// Only calls AdsTest.ShowUnityRewardedvideo; in this class, coins are credited by Update when
    /// the "rewardvdo" flag reads 1.
    /// </summary>
    public void addcoin()
    {
        AdsTest.ShowUnityRewardedvideo();
    }
}
