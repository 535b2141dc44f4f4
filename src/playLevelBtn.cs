/*
 * Runs the level start button. Start pauses the game and freezes enemies on one campaign level.
 * OnClick unpauses, hides the description panel, enables player input and the listed objects, then
 * loads the level matching the saved cleared count through resourcemanager.
 */
using UnityEngine;

public class playLevelBtn : MonoBehaviour {

	public bool debugging;
	public GameObject[] objectsTOActivate;

	resourcemanager mgr;

	// Use this for initialization
	void Start () {

		Time.timeScale = 0f;
		mgr = GameObject.Find ("gamePlayHandlers").GetComponent<resourcemanager> ();

			// Six cleared campaign levels means loadLevelC7 comes next, and its enemies start with
			// speed 0.
			if (PlayerPrefs.GetInt (Constants.playingCampaign, 0) == 1 && PlayerPrefs.GetInt (Constants.campaignsCleared, 0) == 6) {

				GameObject[] result = GameObject.FindGameObjectsWithTag("Enemy");
			
					foreach(GameObject go in result){
					go.GetComponent<UnityEngine.NavMeshAgent>().speed = 0f;
					
					}

		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick(){



		Time.timeScale = 1f;
		GameObject.Find ("gamePlayHandlers").GetComponent<gameManager> ().LevelDescriptionPanel.SetActive (false);
		GameObject.Find ("myPlayer").GetComponent<FPSInputController> ().enabled = true;

		foreach (GameObject go in objectsTOActivate) {


			go.SetActive(true);

		}

		// With debugging set, only the unpause and activation steps run, and no level loader is
		// called.
		if(!debugging){
		if (PlayerPrefs.GetInt (Constants.playingCampaign, 0) == 1) {

			// The cleared count selects the next level: 0 loads C1 and 7 loads C8, while any other
			// count loads nothing.
			switch (PlayerPrefs.GetInt (Constants.campaignsCleared, 0)) {
			case 0:
				mgr.loadLevelC1 ();
				break;
			case 1:
				mgr.loadLevelC2 ();
				break;
			case 2:
				mgr.loadLevelC3 ();
				break;
			case 3:
				mgr.loadLevelC4 ();
				break;
			case 4:
				mgr.loadLevelC5 ();
				break;
			case 5:
				mgr.loadLevelC6 ();
				break;
			case 6 : 
				mgr.loadLevelC7();
				break;
			case 7 :
				mgr.loadLevelC8();
				break;


			}


		}

		// This is a separate if, so when both mode flags are 1, both loaders run.
		if (PlayerPrefs.GetInt (Constants.playingWanted, 0) == 1) {

			print("Playing wanted");

			// Wanted counts 0 to 11 map to loadLevelw1 through loadLevel12, and higher counts load
			// nothing.
			switch (PlayerPrefs.GetInt (Constants.wantedCleared, 0)) {
			case 0:
				mgr.loadLevelw1 ();
				break;
			case 1:
				mgr.loadLevelw2 ();
				break;
			case 2:
				print("Case 2");
				mgr.loadLevelw3 ();
				break;
			case 3:
				print("Case 3");
				mgr.loadLevelw4 ();
				break;
			case 4:
				mgr.loadLevelw5 ();
				break;
			case 5:
				print("Case 5");
				mgr.loadLevelw6 ();
				break;
			case 6:
				print("Case 6");
				mgr.loadLevelw7 ();
				break;
			case 7:
				print("Case 7");
				mgr.loadLevelw8 ();
				break;
			case 8:
				print("Case 8");
				mgr.loadLevelw9 ();
				break;
			case 9:
				print("Case 9");
				mgr.loadLevelw10 ();
				break;
			case 10:
				print("Case 10");
				mgr.loadLevelw11 ();
				break;
			case 11:
				print("Case 11");
				mgr.loadLevel12 ();
				break;



			}
		}


		}

	}
}
