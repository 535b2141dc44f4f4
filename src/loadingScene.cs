/*
 * Picks the next map for the active mode and loads it after a delay. scenes lists campaign maps
 * and wantedScenes wanted maps, each with an empty slot at index 0, so the map for a player who
 * has cleared n missions is at index n + 1. When the cleared count reaches the last index, the
 * counter is reset to 0 and play starts over from index 1. If neither mode flag is 1, no scene is
 * scheduled and this scene stays.
 */
using UnityEngine;

public class loadingScene : MonoBehaviour
{

    /// <summary>
    /// Seconds to wait before loading, passed to Invoke as a float.
    /// </summary>
    public int delay;


    /// <summary>
    /// Nine entries; index 0 is never loaded because the lookup adds 1 to the cleared count.
    /// </summary>
    string[] scenes = new string[] { string.Empty,
                                    "city",
                                    "railwayStation",
                                    "city",
                                    "militaryCompound",
                                    "airPort",
                                    "railwayStation",
                                    "militaryCompound",
                                    "railwayStation",
                                    };
    /// <summary>
    /// Eleven entries, read the same way as scenes.
    /// </summary>
    string[] wantedScenes = new string[] {string.Empty,
                                    "city",
                                    "city",
                                    "city",
                                    "city",
                                    "railwayStation",
                                    "city",
                                    "militaryCompound",
                                    "militaryCompound",
                                    "militaryCompound",
                                    "militaryCompound"
                                    };

    void Start()
    {
        // Restores time so the Invoke below is not stalled by a time scale of 0 left from the
        // previous scene.
        Time.timeScale = 1;
          // Logs both cleared counters; wantedCleared is read without an explicit default, so
          // PlayerPrefs returns 0 when it is missing.
          GameObject.Find(Constants.Admobhandler).GetComponent<GoogleAnalytics>().LogScreen("Campaigns Cleared : " + PlayerPrefs.GetInt(Constants.campaignsCleared, 0).ToString() + ",Wanted Cleared : " + PlayerPrefs.GetInt(Constants.wantedCleared));

        print("Campaigns Cleared : " + PlayerPrefs.GetInt(Constants.campaignsCleared, 0).ToString() + ",Wanted Cleared : " + PlayerPrefs.GetInt(Constants.wantedCleared));

        if (PlayerPrefs.GetInt(Constants.playingCampaign, 0) == 1)
        {
            int campProgress = PlayerPrefs.GetInt(Constants.campaignsCleared, 0);
            print(campProgress + " , " + scenes.Length);
            // With 9 entries the reset happens at 8 cleared: the count goes back to 0 and
            // scenes[1], "city", loads. With 3 cleared, scenes[4], "militaryCompound", loads.
            if (campProgress == scenes.Length - 1)
            {
                PlayerPrefs.SetInt(Constants.campaignsCleared, 0);
            }

            print(campProgress + 1);

           

            // The count is read again so that a reset value, if one was written, is used for the
            // lookup.
            campProgress = PlayerPrefs.GetInt(Constants.campaignsCleared, 0);
            sceneTOLoad = scenes[campProgress + 1];

            Invoke("loadScene", delay);

        }
        else if (PlayerPrefs.GetInt(Constants.playingWanted, 0) == 1)
        {

            int wantedProgress = PlayerPrefs.GetInt(Constants.wantedCleared, 0);

            // Same wrap as the campaign: with 11 entries, 10 cleared resets to 0 and
            // wantedScenes[1] loads, while 4 cleared loads wantedScenes[5], "railwayStation".
            if (wantedProgress + 1 == wantedScenes.Length)
            {
                PlayerPrefs.SetInt(Constants.wantedCleared, 0);
            }

            wantedProgress = PlayerPrefs.GetInt(Constants.wantedCleared, 0);
            sceneTOLoad = wantedScenes[wantedProgress + 1];

            Invoke("loadScene", delay);
        }


    }

    void loadScene()
    {
        // Loads the name chosen in Start; Invoke finds this method by name.
        Application.LoadLevel(sceneTOLoad);
    }
    private string sceneTOLoad;


}
