using UnityEngine;

public class bulletRotate : MonoBehaviour {

	float speed;

	// Use this for initialization
	void Start () {

		speed = 0f;
	}
	
	// Update is called once per frame
	void Update () {

		// Spins 5 degrees per frame about local Z; speed stays 0.
		transform.Rotate(0f,0f,speed + 5f);

	}
}
