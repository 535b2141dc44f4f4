/*
 * Holds the UI panel references for the menu and gameplay scenes and runs the end-of-mission
 * sequence. Start sets Time.timeScale to 1 and, outside the "mainMenu" scene, hides every gameplay
 * panel except the level description, which the "playLevel" button later closes. missionFailed and
 * missionCompleted each show their result panel and then call missionFailedCleared, which freezes
 * time, disables input and the timer, hides the HUD and may show an ad. missionCompleted also
 * raises the cleared counter for the active mode, which loadingScene reads to pick the next map.
 */
using UnityEngine;


public class gameManager : MonoBehaviour
{
    public GameObject missionFailedPanel;
    public GameObject missionCompletedPanel;
    public GameObject gamePlayPanel;
    public GameObject pauseMenuPanel;
    public GameObject exitDialougePanel;
    public GameObject mainMenuPanel;
    public GameObject LevelDescriptionPanel;
    public GameObject gunView;
    public GameObject levelSelectionPanel;
    public GameObject modeSelectionPanel;
    /// <summary>
    /// Settings panel added
    /// </summary>
    public GameObject settingspanel;
    void Start()
    {
        // Resets time scale on each scene load, since a previous scene may have left it at 0 after
        // a pause or mission end.
        Time.timeScale = 1;
        startSettings();
        print("Start called");

    }

    void Awake()
    {

    }


    void func()
    {

    }
    void startSettings()
    {


        // Only gameplay scenes touch these panels; in "mainMenu" none of them is accessed, so they
        // can stay unassigned there.
        if (Application.loadedLevelName != "mainMenu")
        {
            missionFailedPanel.SetActive(false);
            missionCompletedPanel.SetActive(false);
            gamePlayPanel.SetActive(false);
            pauseMenuPanel.SetActive(false);
            gunView.SetActive(false);
            LevelDescriptionPanel.SetActive(true);


        }
    }

    /// <summary>
    /// Function  to be called when player misssion is failed 
    /// </summary>
    /// <param name="message">
    /// Takes the reason to fail
    /// </param>
    public void missionFailed(string message)
    {
        // The panel is activated before its "reasonToFail" child label is found, and the message,
        // possibly empty, becomes the label text.
        missionFailedPanel.SetActive(true);
        missionFailedPanel.transform.FindChild("reasonToFail").GetComponent<UILabel>().text = message;

        missionFailedCleared();

    }

    /// <summary>
    ///Function to be called when mission is sucessful 
    /// </summary>
    public void missionCompleted()
    {
        // Raises the cleared count for the current mode first; the loading scene later uses it to
        // choose the next map.
        updateStatus();
        // Clears the shared bullet-challenge flag, then shows the panel with the sprite named by
        // the trimmed target name.
        Constants.bulletChallange = false;
        missionCompletedPanel.SetActive(true);

        GameObject.Find("objectiveClearImage").GetComponent<UISprite>().spriteName = Constants.targetName.Trim();

        missionFailedCleared();
    }
    /// <summary>
    /// Function to disable other things is when mission ends
    /// </summary>
    void missionFailedCleared()
    {
        // Input is switched off and the scope zoom cleared, then time is frozen and the timer
        // component disabled, so no further input or countdown runs behind the result panel.
        disableInputs();
        GameObject.FindGameObjectWithTag(Constants.Player).GetComponent<GunHanddle>().CurrentGun.Zooming = false;
        Time.timeScale = 0;
        GameObject.Find(Constants.gamePlayHandlers).GetComponent<timeHandler>().enabled = false;
        gamePlayPanel.SetActive(false);
        gunView.SetActive(false);
        // Plays the level-up sound on both failure and success, since both paths end here.
        GameObject.Find(Constants.gamePlayHandlers).GetComponent<soundPlayHandler>().playLevelUp();
        // Uses the literal key "showAds" with a default of 1, so a missing key shows the ad.
        if (PlayerPrefs.GetInt("showAds", 1) == 1)
        {
            GameObject.Find("AdsHandlerParse").GetComponent<adsHandlerParse>().showAds("missionFailed");
        }

        // Removes the bullet camera instance, found by its clone name, if one is still in the
        // scene.
        if (GameObject.Find("bulletCam(Clone)") != null)
        {
            Destroy(GameObject.Find("bulletCam(Clone)"));
        }
    }

    void updateStatus()
    {
        // Only one counter moves per win, checked in the order campaign, wanted, challenge; e.g.
        // campaignsCleared 2 becomes 3 when playingCampaign is 1.
        if (PlayerPrefs.GetInt(Constants.playingCampaign, 0) == 1)
        {
            PlayerPrefs.SetInt(Constants.campaignsCleared, PlayerPrefs.GetInt(Constants.campaignsCleared, 0) + 1);
            print(PlayerPrefs.GetInt(Constants.campaignsCleared, 0));
        }
        else if (PlayerPrefs.GetInt(Constants.playingWanted, 0) == 1)
        {
            PlayerPrefs.SetInt(Constants.wantedCleared, PlayerPrefs.GetInt(Constants.wantedCleared, 0) + 1);
        }

        else if (PlayerPrefs.GetInt(Constants.playingChallenge, 0) == 1)
        {
            PlayerPrefs.SetInt(Constants.challengeCleared, PlayerPrefs.GetInt(Constants.challengeCleared, 0) + 1);
        }
    }

    /// <summary>
    /// Function to disable inputs
    /// </summary>
    void disableInputs()
    {
        GameObject.Find("myPlayer").GetComponent<FPSInputController>().enabled = false;
    }

    void showAds()
    {
        // Only on Android and iOS, shows the loaded interstitial and requests the next one with
        // the two platform unit IDs; this class does not call it.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            AdMob.displayInterstital();
            AdMob.requestInterstital(Constants.InterAdIDForAndroid, Constants.InterAdIDForIOS);
        }
    }
}
