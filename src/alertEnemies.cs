/*
 * Alerts every object tagged "Enemy" once per component lifetime by sending it "alert". In bullet
 * challenge mode, every call is also passed on to bulletAI to spend a shot.
 */
using UnityEngine;

public class alertEnemies : MonoBehaviour {

	private bool enemiesAlert;

	// Use this for initialization
	void Start () {

		enemiesAlert = false;
	}
	
	public void AlertEnemies(){

		GameObject[]  enemys =  GameObject.FindGameObjectsWithTag("Enemy");

		if(!enemiesAlert){

				enemiesAlert = true;

				if(enemys.Length > 0){

						foreach(GameObject go in enemys){
								
							go.SendMessage("alert",SendMessageOptions.DontRequireReceiver);

						}

				}

		}

		if (Constants.bulletChallange) {
			GameObject.Find (Constants.gamePlayHandlers).GetComponent<bulletAI> ().manageBullets ();

		}


	}

}
