/*
 * Sets the PlayerPrefs mode flags and cleared-level count at start, so a scene can be tested in
 * campaign or wanted mode at a chosen level.
 */
using UnityEngine;

public class levelDebugger : MonoBehaviour {

	public enum modeToPlay{playingCampaign,playingWanted};
	public modeToPlay play;
	public int levelsCleared;
	

	// Use this for initialization
	void Start () {
	
		switch(play){

		case modeToPlay.playingCampaign:

			
			modeSetter(1,0,0);

			PlayerPrefs.SetInt("campaignsCleared",levelsCleared);

			print("Playing campaign");

			break;

		case modeToPlay.playingWanted:

			modeSetter(0,1,0);
			PlayerPrefs.SetInt("wantedCleared",levelsCleared);

			print("Playing Wanted");

			break;
		}


	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// All three flags are written each time, so only the chosen mode is marked as playing.
	/// </summary>
	void modeSetter(int campaign,int wanted,int challenge){
	
		PlayerPrefs.SetInt("playingCampaign",campaign);

		PlayerPrefs.SetInt("playingWanted",wanted);

		PlayerPrefs.SetInt("playingChallenge",challenge);

	}

}
