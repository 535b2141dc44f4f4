using UnityEngine;

/// <summary>
/// Walks this person's agent to destination and stops it there.
/// </summary>
public class reachingToDestination : MonoBehaviour {

	public Vector3 destination;
	NavMeshAgent agent;

	void Start () {

		agent = GetComponent<NavMeshAgent>();
		agent.destination = destination;
	}

	void Update () {

		if(agent.remainingDistance < 1f){

			agent.Stop();
			enabled = false;
		}
	}
}
