/*
 * Picks the description file for the active mode from PlayerPrefs flags and reads the line for the
 * next uncleared level. It shows that line's description and objective sprite, and stores the
 * objective in Constants.targetName.
 */
using UnityEngine;

public class descriptionManager : MonoBehaviour {

	public TextAsset[] allFiles;
	public string stringToSearch;

	TextAsset descriptionFile;
	string allDescription;


	// Use this for initialization
	void Start () {

		Time.timeScale = 1f;
		if (PlayerPrefs.GetInt ("playingCampaign", 0) == 1) {
			descriptionFile = allFiles [0];
			stringToSearch = "campaignsCleared";
		} else if (PlayerPrefs.GetInt ("playingWanted", 0) == 1) {
			descriptionFile = allFiles [1];
			stringToSearch = "wantedCleared";
		} else if (PlayerPrefs.GetInt ("playingChallenge", 0) == 1) {
			descriptionFile = allFiles [2];
			stringToSearch = "challengeCleared";
		} else {
			// With no mode flag set, stringToSearch keeps its inspector value.
			descriptionFile = allFiles [0];
		}

		allDescription = descriptionFile.text;

		string[] levelData = allDescription.Split("\n"[0]);

	
		string requiredLevel = levelData[PlayerPrefs.GetInt(stringToSearch,0) + 1];

		string[] levelInfo = requiredLevel.Split("#"[0]);
		transform.FindChild("descriptionLabel").GetComponent<UILabel>().text = levelInfo[1];

		string levelobj = levelInfo[2];

		transform.FindChild("objectiveImage").GetComponent<UISprite>().spriteName = levelobj.Trim();
		Constants.targetName = levelobj.Trim();
		transform.FindChild("objectiveImage").gameObject.SetActive(true);


	}
	

}
