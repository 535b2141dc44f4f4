using UnityEngine;

public class enemyBulletScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Halves the distance to "myPlayer" each frame: from 100 units it is under 1 after 7
		// frames, hits the player and is destroyed.
		transform.position = Vector3.Lerp(transform.position,GameObject.Find("myPlayer").transform.position,0.5f);

		if(Vector3.Distance(transform.position,GameObject.Find("myPlayer").transform.position) < 1){
		
			GameObject.Find(Constants.gamePlayHandlers).GetComponent<playerHealth>().updateHealth();
			Destroy(gameObject);
		}


	}
}
