/*
 * Kills a person. killIt stops firing, untags the object, spawns blood at the hit point, plays a
 * sound for the gender, triggers the death animation and halts movement. Two seconds later,
 * typeChecker fails the mission for a civilian, or completes it for a target when no "Enemy"
 * remains.
 */
using UnityEngine;

public class deathhandling : MonoBehaviour {

	public personType type;
	public personGender gender;
	public enum personType {
		civilian,
		target,
		mainTarget,
	}

	public enum personGender {
		male,
		female,
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void killIt(Vector3 hitPoint){

		SendMessage ("stopFire",SendMessageOptions.DontRequireReceiver);
		// Untagging happens before the count in typeChecker, so killing the last target leaves
		// zero enemies.
		tag = "Untagged";
		GameObject particle = (GameObject)Instantiate(Resources.Load("Particles/bloodShed",typeof(GameObject)),hitPoint,Quaternion.identity);
		GameObject.Find("gamePlayHandlers").GetComponent<soundPlayHandler>().playSound(gender.ToString());
		Destroy(particle,2f);
		GetComponent<Animator>().SetTrigger("death");

		if(GetComponent<NavMeshAgent>()){
			GetComponent<NavMeshAgent>().Stop();
		}

		if(GetComponent<reachingToDestination>()){

			GetComponent<reachingToDestination>().enabled = false;
		}

		Invoke ("typeChecker",2f);

	}

	void typeChecker(){


		// mainTarget has no case, so killing one neither fails nor completes the mission here.
		switch (type) {
		case personType.civilian:


			string message = "You have killed an Innocent";
			

			GameObject.Find("gamePlayHandlers").GetComponent<gameManager>().missionFailed(message);
			break;
		case personType.target:


			GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");

			foreach(GameObject enem in enemies){

				print("enemy Name " + enem.name);
			}

			if(enemies.Length < 1){

				GameObject.Find("gamePlayHandlers").GetComponent<gameManager>().missionCompleted();

		
			}

			break;

		}


	}


	void OnControllerColliderHit(){

		print("works");
	}
}
