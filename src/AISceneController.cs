/*
 * Sends an assigned agent toward target in Start. Every frame it checks whether the agent has
 * arrived, and once it has, it points the NavMeshAgent of the object named
 * "AIThirdPersonController" at the position of target's grandparent.
 */
using UnityEngine;


public class AISceneController : MonoBehaviour {
    public Transform target;
    public GameObject agent;
    private Vector3 destination;
    private UnityEngine.AI.NavMeshAgent mNavMeshAgent;

	// Use this for initialization
	void Start () {
        mNavMeshAgent = agent.GetComponent<UnityEngine.AI.NavMeshAgent>();
        destination = mNavMeshAgent.destination;
        mNavMeshAgent.destination = target.position;
	}
	
	// Update is called once per frame
	void Update () {
        if (!mNavMeshAgent.pathPending)
        {
            if (mNavMeshAgent.remainingDistance <= mNavMeshAgent.stoppingDistance)
            {
                // No flag guards this branch, so after arrival the second agent's destination is
                // set again on every frame.
                if (!mNavMeshAgent.hasPath || mNavMeshAgent.velocity.sqrMagnitude == 0f)
                {
                    // Done
                    Debug.Log("Got there" + mNavMeshAgent.gameObject.name);
                    MoveSecondAgent(target.parent.parent.gameObject); //the door it's moving towards
                }
            }
        }
	}

    void OpenDoor(GameObject destinationDoor)
    {
    }

    void MoveSecondAgent(GameObject destinationDoor)
    {
        GameObject.Find("AIThirdPersonController").GetComponent<UnityEngine.AI.NavMeshAgent>().destination = destinationDoor.transform.position;
    }
}
