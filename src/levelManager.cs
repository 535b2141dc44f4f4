using UnityEngine;


public class levelManager : MonoBehaviour {

	public enum levels{c1,c2,c3,c4,c5};

	public levels currentLevel;

	// Use this for initialization
	void Start () {


	

	}
	
	// Update is called once per frame
	void Update () {

	
	}



	void checkGameState(){

		// Only c3 is checked; it logs when no object tagged "enemies" remains.
		switch(currentLevel){

		case levels.c3:

			GameObject[] enemies = GameObject.FindGameObjectsWithTag ("enemies");

			if(enemies.Length < 1){

				print("Mission Complete Logic");

			}

			break;


		}





	}





}
