/*
 * Handles clicks on in-game buttons, choosing the action from the button GameObject's name like
 * btnClick, but using the gameManager on "gamePlayHandlers". Pausing disables the player's
 * FPSInputController, hides the gun view and sets Time.timeScale and AudioListener.volume to 0;
 * resume undoes each of these. Time scale and listener volume are global settings that outlive a
 * scene change, so menuBtn and mainmenuBtn set both back to 1 when leaving. Scene changes mostly
 * go through "loadingScene", with "levelToLoad" set where a specific scene index is wanted.
 */
using UnityEngine;

public class btnClickForPlayGame : MonoBehaviour 
{
    gameManager menu;
    SoundHandler soundHandlerObj;

    // Use this for initialization
    void Start () 
    {
        // The cached manager supplies every panel reference, so it must sit on "gamePlayHandlers"
        // in the gameplay scene.
        menu = GameObject.Find("gamePlayHandlers").GetComponent<gameManager>();
	}
	

	void Update () 
    {
   
	}

    void OnClick()
    {
        string seletedButton = transform.name;
        switch (seletedButton)
        {
        // Code for game play buttons  
            case "playBtn":
                        // Loads scene index 1 directly, without the loading scene.
                        Application.LoadLevel(1);
                        print("play Button was pressed");
                        break;
            

            case "exitBtn":
                        Application.Quit();
                        break;
           
            case "pauseBtn":
                        // Pause order: player input goes off first, then time and audio stop and
                        // the pause panel replaces the HUD.
                        GameObject.Find("myPlayer").GetComponent<FPSInputController>().enabled = false;
                        menu.gunView.SetActive(false);
                        print("Pause btn Clicked");

                        Time.timeScale = 0;
                        menu.gamePlayPanel.SetActive(false);
                        menu.pauseMenuPanel.SetActive(true);
                        // AudioListener.volume is global, so this silences every source, including
                        // music that SoundHandler left unmuted.
                        AudioListener.volume = 0;

                        break;
            case "ratethisApp":

                        Application.OpenURL("market://details?id=com.telletix.sniperoverkill3dassassinshooting");

                        break;
            case "resumeBtn":
                        
                        // Reverses pauseBtn: time, panels and volume come back first, then player
                        // input and the gun view.
                        Time.timeScale = 1;
                        menu.gamePlayPanel.SetActive(true);
                        menu.pauseMenuPanel.SetActive(false);
                        AudioListener.volume = 1;

                        GameObject.Find("myPlayer").GetComponent<FPSInputController>().enabled = true;
                        menu.gunView.SetActive(true);

                        break;
            

            case "retryBtn"   :

                        // Saves the current scene index so the loading scene can reload it. The pause
                        // menu muted all audio, so the volume is restored as resumeBtn does.
                        PlayerPrefs.SetInt("levelToLoad", Application.loadedLevel);
                        AudioListener.volume = 1;
                        Application.LoadLevel("loadingScene");
                        break;
              

            case "replayBtn":
                        Application.LoadLevel("loadingScene");

                        break;
            
            
            case "menuBtn" :
                        
                        // Resets time and volume, which may still be 0 from a pause or mission
                        // end.
                        Time.timeScale = 1;
                        Application.LoadLevel("mainMenu");
                        AudioListener.volume = 1;

                        break;
            
            // Same steps as menuBtn.
            case "mainmenuBtn" :

                        Time.timeScale = 1;
                        Application.LoadLevel("mainMenu");
                        AudioListener.volume = 1;
              
                        break;

            case "tickBtn" :

                        Application.Quit();
                        
                        break;
            
            case "crossBtn" :

                        // Closes the exit dialog, shows the HUD again and resumes time.
                        menu.exitDialougePanel.SetActive(false);
                        menu.gamePlayPanel.SetActive(true);
                        Time.timeScale = 1;
                    break;

            case "nextLevelBtn" :
                        Time.timeScale = 1;
                        // Targets the next scene index: from index 3, "levelToLoad" becomes 4,
                        // then the loading scene loads.
                        PlayerPrefs.SetInt("levelToLoad", Application.loadedLevel + 1);
                        Application.LoadLevel("loadingScene");
            
            break;

            case  "playLevel" :
                        // Health goes back to full before the level starts.
                        GameObject.Find("gamePlayHandlers").GetComponent<playerHealth>().resetHealth();
                        
                        // Shows the HUD in place of the level description that
                        // gameManager.startSettings opened, then returns control to the player and
                        // mutes the "radio" source.
                        menu.gamePlayPanel.SetActive(true);
                        menu.LevelDescriptionPanel.SetActive(false);
            
                       GameObject.Find("myPlayer").GetComponent<FPSInputController>().enabled= true;
                       GameObject.Find("radio").GetComponent<AudioSource>().mute = true;
                       menu.gunView.SetActive(true);

                        break;
            case "nextBtn":

                        Application.LoadLevel("loadingScene");

                        break;
            
            //Code for Pause Menu button Ends HERE
        }
    }
    /// <summary>
    /// Sets Time.timeScale to 0; no case in OnClick calls it.
    /// </summary>
    void timeStopper()
    {
        Time.timeScale = 0;
    }
}
