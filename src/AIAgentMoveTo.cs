/*
 * Drives a NavMesh agent that sits idle until StartMove is called and then watches each frame for
 * its arrival at target. On arrival it fires the "OpenDoor" trigger on the Animator of the "Door
 * Anim" child under target's parent. Three seconds after that, it loads "Restart Scene". The
 * agentMoving flag makes this arrival handling run once for each StartMove call.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class AIAgentMoveTo : MonoBehaviour
{
    public Transform target;
    private Vector3 destination;
    private UnityEngine.AI.NavMeshAgent mNavMeshAgent;
    private bool agentMoving;
    // Use this for initialization
    void Start()
    {
        mNavMeshAgent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        destination = mNavMeshAgent.destination;
    }
	
    // Update is called once per frame
    void Update()
    {
        // Arrival requires a computed path, a remaining distance within the stopping distance, and
        // either no path or zero velocity; clearing agentMoving stops the handling from repeating.
        if (agentMoving && !mNavMeshAgent.pathPending)
        {
            if (mNavMeshAgent.remainingDistance <= mNavMeshAgent.stoppingDistance)
            {
                if (!mNavMeshAgent.hasPath || mNavMeshAgent.velocity.sqrMagnitude == 0f)
                {
                    // Done
                    Debug.Log("Got there" + mNavMeshAgent.gameObject.name);
                    agentMoving = false;
                    OpenDoor(target.parent.gameObject);
                }
            }
        }
    }

    public void StartMove()
    {
        Debug.Log("The agent should start moving");
        mNavMeshAgent.destination = target.position;
        agentMoving = true;
    }

    void OpenDoor(GameObject targetObj)
    {
        Debug.Log("targetObject name" + targetObj);
        targetObj.transform.FindChild("Door Anim").GetComponent<Animator>().SetTrigger("OpenDoor");
        StartCoroutine(DelayRestart());
    }

    IEnumerator DelayRestart()
    {
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene("Restart Scene");
    }
}
