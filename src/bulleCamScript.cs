using UnityEngine;

public class bulleCamScript : MonoBehaviour {

	GameObject target;
	Vector3 initialPosition;


	// Use this for initialization
	void Start () {

			
		// Needs an object named "Sphere".
		target = GameObject.Find("Sphere");
		initialPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {

		transform.LookAt(target.transform.position);

		// Moves 1% of the remaining distance per frame, so it approaches without ever arriving, at
		// a frame-rate dependent pace.
		transform.position = Vector3.Lerp(transform.position,target.transform.position,0.01f);

	}




}
