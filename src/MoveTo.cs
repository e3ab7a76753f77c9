/*
 * Sends this object's NavMeshAgent to target when the scene starts; OpenDoor fires the door
 * Animator's "OpenDoor" trigger at most once, guarded by doorOpen.
 */
using UnityEngine;

public class MoveTo : MonoBehaviour
{
    public Transform target;
    private Vector3 destination;
    private UnityEngine.AI.NavMeshAgent mNavMeshAgent;
    private bool doorOpen;
    // Use this for initialization
    void Start()
    {
        mNavMeshAgent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        destination = mNavMeshAgent.destination;
        mNavMeshAgent.destination = target.position;

    }

    void OpenDoor(GameObject destinationDoor)
    {
        // doorOpen is never reset, so once it is set, later calls do nothing for any door.
        if (!doorOpen)
        {
            Debug.Log("Open the door" + destinationDoor.name);
            doorOpen = true;
            destinationDoor.GetComponent<Animator>().SetTrigger("OpenDoor");
        }

    }
	
    // Update is called once per frame
    void Update()
    {
    }

    
}
