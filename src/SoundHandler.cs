/*
 * Keeps the sound-effect and music mute states in PlayerPrefs and mirrors them on two AudioSources
 * and two pairs of toggle buttons. Start reads the "sound" and "music" keys, which default to 1
 * (on) when never saved, and applies them. toggleValueSound and toggleValueMusic are called by
 * btnClick with a button name; they write the new value and apply it at once. Each pair keeps
 * exactly one button visible: while a channel plays, its "off" button is shown so the next press
 * mutes it, and the reverse while muted. The source references are set in Start, so the toggle
 * methods must not run before it.
 */
using UnityEngine;

public class SoundHandler : MonoBehaviour
{
    public GameObject soundOnBtn;
    public GameObject soundOfBtn;
    public GameObject musicOnBtn;
    public GameObject musicOfBtn;
    AudioSource musicSource;
    AudioSource soundSource;
    public GameObject soundSourceObject;
    public GameObject musicSourceObject;


	// Use this for initialization
	void Start () {
        // Both sources are fetched from the assigned GameObjects here; if either object lacks an
        // AudioSource, the mute assignments below throw.
        musicSource = musicSourceObject.GetComponent<AudioSource>();
        soundSource = soundSourceObject.GetComponent<AudioSource>();

        // Only the stored value 1 means on; 0 or any other number falls to the muted branch.
        if (PlayerPrefs.GetInt("sound",1) == 1)
        {
            soundOnBtn.SetActive(false);
            soundOfBtn.SetActive(true);
            soundSource.mute = false;

        }
        else
        {
            soundOnBtn.SetActive(true);
            soundOfBtn.SetActive(false);

            soundSource.mute = true;

        }

        // Music is read the same way as sound, independently of the sound setting.
        if (PlayerPrefs.GetInt("music", 1) == 1)
        {
            musicOnBtn.SetActive(false);
            musicOfBtn.SetActive(true);
            musicSource.mute = false;


        }
        else
        {  
            musicOnBtn.SetActive(true);
            musicOfBtn.SetActive(false);

            musicSource.mute = true;

        }
	}


    /// <summary>
    /// Takes the clicked button's name: "soundOn" unmutes and stores 1, "soundOf" mutes and stores
    /// 0. Any other string matches no case and changes nothing.
    /// </summary>
    public void toggleValueSound(string btnName)
    {
        print(btnName);
        switch (btnName)
        {
            case "soundOn":

           
                        soundOnBtn.SetActive(false);
                        soundOfBtn.SetActive(true);

                        // Writing the key keeps the choice across scenes and restarts, because
                        // Start in any later scene reads it back.
                        PlayerPrefs.SetInt("sound", 1);
                        soundSource.mute = false;
                        print("Case Sound On");


                        break;
            case "soundOf":


                        soundOnBtn.SetActive(true);
                        soundOfBtn.SetActive(false);

                        PlayerPrefs.SetInt("sound", 0);
                        soundSource.mute = true;
                        print("Sound Source is mute now");
                        print("Case Sound OF");

                        break;

                }

    }
    /// <summary>
    /// Works like toggleValueSound for the music channel: "musicOn" stores 1 and unmutes, "musicOf"
    /// stores 0 and mutes, and other names are ignored.
    /// </summary>
    public void toggleValueMusic(string btnName)
    {

        switch (btnName)
        {
            case "musicOn":
                            
                        musicOnBtn.SetActive(false);
                        musicOfBtn.SetActive(true);

                        PlayerPrefs.SetInt("music", 1);
                        musicSource.mute = false;
                        print("Case Music OF");
                        break;
            case "musicOf":

                        

                        musicOnBtn.SetActive(true);
                        musicOfBtn.SetActive(false);

                        PlayerPrefs.SetInt("music", 0);

                        musicSource.mute = true;
                        print("Case Music On");

                        break;

                }

    }
	
   
}
