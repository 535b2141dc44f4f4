using UnityEngine;

public class marineAI : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Stops the agent. When campaignsCleared is 7 in campaign mode it fires at once; otherwise it
	/// sits for 3 seconds first.
	/// </summary>
	public void alert(){
		GetComponent<NavMeshAgent>().speed = 0;
		
		if (PlayerPrefs.GetInt (Constants.playingCampaign, 0) == 1 && PlayerPrefs.GetInt (Constants.campaignsCleared, 0) == 7) {
			
						fireUprunning ();
				} else {
			
						GetComponent<Animator> ().SetBool ("sit", true);
						Invoke ("fireUprunning", 3f);
				}

		
	}

	void fireUprunning(){
		GetComponent<Animator>().SetBool("fireUp",true);
		// Speed 14 makes the marine run while firing.
		GetComponent<NavMeshAgent>().speed = 14f;
		GetComponentInChildren<muzzlehandler>().fire();
	}

	// Sent by deathhandling.killIt: a marine killed while sitting never gets up, and the muzzle
	// stops at its next shot.
	void stopFire(){
		CancelInvoke("fireUprunning");
		GetComponent<Animator>().SetBool("fireUp",false);
	}
}
