/*
 * Sends the NavMeshAgent to a random object tagged PointsTag, and picks another once less than one
 * unit remains, possibly the same point again.
 */
using UnityEngine;



public class patroling : MonoBehaviour {

	public float speed;
	GameObject[] patrolingPoinsts;
	NavMeshAgent agent;

	public string PointsTag;


	// Use this for initialization
	void Start () {

	
		patrolingPoinsts = GameObject.FindGameObjectsWithTag(PointsTag);
		agent = GetComponent<NavMeshAgent>();
		agent.destination = patrolingPoinsts[Random.Range(0,patrolingPoinsts.Length)].transform.position;

	}
	
	// Update is called once per frame
	void Update () {
		
		if(agent.remainingDistance < 1f) {
			agent.destination = patrolingPoinsts[Random.Range(0,patrolingPoinsts.Length)].transform.position;
		}

	}
}
