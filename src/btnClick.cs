/*
 * Routes main-menu clicks: each button carries this script, and OnClick picks an action from the
 * button GameObject's own name. The actions swap panels held by the gameManager on
 * "mainMenuHandler" and forward sound and music toggles to the SoundHandler on that same object.
 * They also write PlayerPrefs keys that later scenes read, and load scenes or open external store
 * pages. The campaign and wanted buttons set mutually exclusive mode flags through modeSetter,
 * then load the loading scene half a second later, where loadingScene picks the map from those
 * flags.
 */
using UnityEngine;

public class btnClick : MonoBehaviour 
{
    gameManager menu;
    SoundHandler soundHandlerObj;
    


	void Start()
	{

        // Start caches the manager; a click before Start has run, or in a scene without
        // "mainMenuHandler", reaches a null menu in the panel cases.
        menu = GameObject.Find("mainMenuHandler").GetComponent<gameManager>();

	}
	

	void Update () 
    {
   
	}
    
    /// <summary>
    /// Invoked as a click message on this GameObject; transform.name is the switch key, so the case
    /// strings must match scene object names exactly, including spellings such as "soundOf" and
    /// "soliderBtn". Renaming a button in the scene detaches it from its case.
    /// </summary>
    void OnClick()
    {


        string seletedButton = transform.name;
        switch (seletedButton)
        {
            // Code for Main Menu buttons Starts
                
                    case "playBtn":
                                    
                                    menu.mainMenuPanel.SetActive(false);
                                    menu.modeSelectionPanel.SetActive(true);
                                    // Ads show unless the key holds a value other than 1; a
                                    // missing key counts as 1.
                                    if (PlayerPrefs.GetInt(Constants.showAds, 1) == 1)
                                    {
                                        GameObject.Find("AdsHandlerParse").GetComponent<adsHandlerParse>().showAds("levelSelection");
                                    }
                                    break;
                    case "backBtn":
                                    // backBtn and homeatLS do the same thing: show the main menu
                                    // and hide level selection.
                                    menu.mainMenuPanel.SetActive(true);
                                    menu.levelSelectionPanel.SetActive(false);
                                    break;
                    case "rateBtn":
                                    
                                    break;
                    case "moreBtn":
                                    // Opens an external store page through the system; the current
                                    // scene stays loaded.
                                    Application.OpenURL("https://play.google.com/store/apps/developer?id=TelleTix%20Games&hl=en");
                                    break;
                    case "mainMenuBtn":

                                    break;
                    case "soundOn":
                                    // Each sound or music button passes its own name on, so these
                                    // names must stay equal to the case strings in SoundHandler.
                                    GameObject.Find("mainMenuHandler").GetComponent<SoundHandler>().toggleValueSound("soundOn");
                                    break;
                    case "soundOf":
                                    GameObject.Find("mainMenuHandler").GetComponent<SoundHandler>().toggleValueSound("soundOf");
                                    break;
                    case "musicOn":
                                    print("music on Clicked");
                                    GameObject.Find("mainMenuHandler").GetComponent<SoundHandler>().toggleValueMusic("musicOn");
                                    break;
                    case "musicOf":
                                    print("music of Clicked");
                                    GameObject.Find("mainMenuHandler").GetComponent<SoundHandler>().toggleValueMusic("musicOf");
                                    break;
                    case "optionsBtn":

                                    break;
                    case "soliderBtn":
                                    // The "level" key records which of the two choices was picked,
                                    // 1 or 2, before the "Demo" scene loads; both choices load the
                                    // same scene.
                                    PlayerPrefs.SetInt("level", 1);
                                    Application.LoadLevel("Demo");
                                    break;
                    case "leiBtn":
                                    PlayerPrefs.SetInt("level", 2);
                                    Application.LoadLevel("Demo");
                                    break;
                    case "yesBtn":
                                    Application.Quit();
                                    break;
                    case "homeatLS":
                                    menu.mainMenuPanel.SetActive(true);
                                    menu.levelSelectionPanel.SetActive(false);
                                    break;
                    case "exitBtn":

                                    menu.mainMenuPanel.SetActive(false);
                                    menu.exitDialougePanel.SetActive(true);

                                    break;
                    case "noBtn":

                                    menu.mainMenuPanel.SetActive(true);
                                    menu.exitDialougePanel.SetActive(false);

                                    break;
                    case "shareBtn":

                                    break;
                    case "achivementsBtn":

                                    break;
                    case "leaderboardBtn":

                                    break;

                    case "commingSoon":

                                    break;
            
                    case "level1Btn":

                                    // Stores 1 under "levelToLoad" and then loads the loading
                                    // scene by name.
                                    PlayerPrefs.SetInt("levelToLoad", 1);
                                    Application.LoadLevel("loadingScene");
                                    break;
                    case "modeBack":
                                    menu.modeSelectionPanel.SetActive(false);
                                    menu.mainMenuPanel.SetActive(true);

                                    break;
                    // Campaign button code starts
                    case "campaignBtn":
                                    // Campaign sets playingCampaign to 1 and the other two flags
                                    // to 0; wanted does the same for playingWanted. Clearing the
                                    // others matters because loadingScene and
                                    // gameManager.updateStatus check the flags in order, campaign
                                    // first, so a stale campaign flag would win over wanted.
                                    modeSetter(1, 0, 0);
                                    // Invoke runs on scaled time, so the half-second wait passes
                                    // only while Time.timeScale is above 0, which
                                    // gameManager.Start sets to 1.
                                    Invoke("loadnextScene", .5f);
                                    break;
                    case "wantedBtn":
                                    modeSetter(0, 1, 0);
                                    Invoke("loadnextScene", .5f);
                                    break;

                    case "challengeBtn":
                                    // Shows the notice on "commingSoonLabel" and clears it three
                                    // seconds later through resetText; each further click queues
                                    // another clear.
                                    GameObject.Find("commingSoonLabel").GetComponent<UILabel>().text = "Comming Soon";
                                    Invoke("resetText", 3.0f);
                                    break;

                // Case Code for load level selected by user
                    case "levelOneBtn"  :

                                            // The two keys are still written after LoadLevel(0)
                                            // because the method runs on to its break. The three
                                            // level buttons differ only in the levelToPlay value
                                            // 1, 2 or 3; sceneToLoad is 2 for all of them.
                                            Application.LoadLevel(0);
                                            PlayerPrefs.SetInt("sceneToLoad", 2);
                                            PlayerPrefs.SetInt("levelToPlay", 1);
                                            break;
                    case "levelTwoBtn" :

                                            Application.LoadLevel(0);
                                            PlayerPrefs.SetInt("sceneToLoad", 2);
                                            PlayerPrefs.SetInt("levelToPlay", 2);
                                            break;
                    case "levelThreeBtn" :

                                            Application.LoadLevel(0);
                                            PlayerPrefs.SetInt("sceneToLoad", 2);
                                            PlayerPrefs.SetInt("levelToPlay", 3);
                                            break;

               
                    case "nextBtn"   :
            
                                            Application.LoadLevel("loadingScene");
                                            break;

                    case "settingsBtn"   :
            
                                            // settingsBtn and settingsBack swap the settings panel
                                            // and the main menu panel in opposite directions.
                                            menu.settingspanel.SetActive(true);
                                            menu.mainMenuPanel.SetActive(false);
                                    break;
                    case "settingsBack":

                                            menu.settingspanel.SetActive(false);
                                            menu.mainMenuPanel.SetActive(true); 
                                    break;
                        
                    case "adsFreeBtn":
                                    // Finds the purchase handler on the object named by
                                    // Constants.mainMenuHandler and starts the ads-free purchase.
                                    GameObject.Find(Constants.mainMenuHandler).GetComponent<purchasesHandler>().purchaseAdsFreeVersion();
                                    break;

                    case "adBtn":
                                     // Logs the click through the GoogleAnalytics instance before
                                     // opening the store listing in the market app.
                                     GoogleAnalytics.instance.LogScreen("Ad for unblock me clicked");
                                     Application.OpenURL("market://details?id=com.telletix.unblockmetilesbrainpuzzlemindgamesfree");
                                    break;
            
            // Code for Main Menu button Ends  
        
        }

       




    }

    /// <summary>
    /// Freezes scaled time by setting Time.timeScale to 0; no case in OnClick calls it.
    /// </summary>
    void timeStopper()
    {
        Time.timeScale = 0;
    }


    
    /// <summary>
    /// Writes the three mode flags as given; callers pass one 1 and two 0s, e.g. modeSetter(0, 1,
    /// 0) marks wanted mode.
    /// </summary>
    void modeSetter(int campaign,int wanted,int challenge)
    {
        PlayerPrefs.SetInt("playingCampaign", campaign);
        PlayerPrefs.SetInt("playingWanted", wanted);
        PlayerPrefs.SetInt("playingChallenge", challenge);
    }

    void resetText()
    {
        // Empties the label text set by challengeBtn; runs three seconds later through Invoke.
        GameObject.Find("commingSoonLabel").GetComponent<UILabel>().text = string.Empty;
    }

    void loadnextScene()
    {
        // Loads the loading scene by name; Invoke finds this method by its name string, so the two
        // must match.
        Application.LoadLevel("loadingScene");
    }

}
