using UnityEngine;

public class enemyMovement : MonoBehaviour {

	private NavMeshAgent agent;
	private GameObject[] pos;
	
	// Use this for initialization
	void Start () {
		// Needs at least one "enemyPos" object.
		pos = GameObject.FindGameObjectsWithTag ("enemyPos");
		agent = GetComponent<NavMeshAgent>();
		agent.destination = pos[Random.Range(0,pos.Length)].transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Picks a new random point within 5 units; the same point can be picked again.
		if(agent.remainingDistance < 5) {
			agent.destination = pos[Random.Range(0,pos.Length)].transform.position;
		}
	}
}
