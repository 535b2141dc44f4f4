/*
 * Spends one shot per call by hiding a "bulletsp" object, and fails the mission a second later
 * once the shots run out.
 */
using UnityEngine;

public class bulletAI : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	


	}


	public void manageBullets(){
		GameObject[] enem = GameObject.FindGameObjectsWithTag("Enemy");

		GameObject[] bullets = GameObject.FindGameObjectsWithTag("bulletsp");



		if(bullets.Length > 0){

			bullets[bullets.Length-1].SetActive(false);

		}


		RaycastHit hit;

	


		if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit)){

			// bullets was counted before the deactivation, so a length of 1 means the shot just
			// taken was the last one.
			if(bullets.Length == 1 && enem.Length > 0  && hit.transform.tag != "Enemy"){
				Invoke("missionFailCall",1f);
			}

		}else{
			
						// The search is repeated here because the earlier array still includes the
						// object just deactivated.
						if (GameObject.FindGameObjectsWithTag ("bulletsp").Length == 0) {
								Invoke ("missionFailCall",1f);
						}
		}




	}


	void missionFailCall(){

			GameObject.Find(Constants.gamePlayHandlers).GetComponent<gameManager>().missionFailed("Bullets End");
	}
}
