/*
 * Moves the player from the start door to the end door chosen in the menu, with both door numbers
 * read from PlayerPrefs and resolved to objects named "Door N Aim". Start picks the initial floor
 * camera and places the player at the start door with its NavMeshAgent disabled. After one second,
 * DelayStart enables the agent and sets its destination. Update then polls for arrival, and
 * ArrivedAtDoor switches to that door's room camera and starts the door's "Agent" child moving.
 */
using UnityEngine;
using System.Collections;

public class AIPlayerMoveTo : MonoBehaviour {


    private Transform target;
    private Vector3 destination;
    private UnityEngine.AI.NavMeshAgent mNavMeshAgent;
    private bool stoppedAtDoor;
    private bool updateEnabled;



	// Use this for initialization
	void Start () {

    if (PlayerPrefs.GetInt("DoorFromNumber") > 4)
    {
      GameObject.Find("CameraController").GetComponent<AICameraController>().ChangeCameraOnFloor("Floor 2 Camera 2");
    }
    else
    {
      GameObject.Find("CameraController").GetComponent<AICameraController>().ChangeCameraOnFloor("Floor 1 Camera 1");
    }

    // The agent stays disabled while the transform is moved directly, and it is re-enabled only in
    // DelayStart.
    GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
    Debug.Log("Door from number: " + PlayerPrefs.GetInt("DoorFromNumber"));
    gameObject.transform.position = GameObject.Find("Door " + PlayerPrefs.GetInt("DoorFromNumber") + " Aim").transform.position;
    StartCoroutine(DelayStart());
	}

  IEnumerator DelayStart()
  {
    yield return new WaitForSeconds(1f);
    Debug.Log("Start: " + PlayerPrefs.GetInt("DoorFromNumber"));
    Debug.Log("End: " + PlayerPrefs.GetInt("DoorToNumber"));
    target = GameObject.Find("Door " + PlayerPrefs.GetInt("DoorToNumber") + " Aim").transform;
    GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
    mNavMeshAgent = GetComponent<UnityEngine.AI.NavMeshAgent>();
    destination = mNavMeshAgent.destination;
    mNavMeshAgent.destination = target.position;
    updateEnabled = true;
  }
	
	// Update is called once per frame
	void Update () {

    if (updateEnabled)
    {
      if (!mNavMeshAgent.pathPending)
      {
        if (mNavMeshAgent.remainingDistance <= mNavMeshAgent.stoppingDistance)
        {
          if (!mNavMeshAgent.hasPath || mNavMeshAgent.velocity.sqrMagnitude == 0f)
          {
            // Done
            ArrivedAtDoor(target.parent.gameObject);
          }
        }
      }
    }
	}

  void ArrivedAtDoor(GameObject DoorObj)
  {
    // updateEnabled stays true after arrival, so Update keeps calling this method every frame;
    // stoppedAtDoor limits the camera switch and StartMove to the first call.
    if (!stoppedAtDoor)
    {
      stoppedAtDoor = true;
      GameObject.Find("CameraController").GetComponent<AICameraController>().ChangeCameraToRoom(DoorObj.name);
      DoorObj.transform.FindChild("Agent").GetComponent<AIAgentMoveTo>().StartMove();
    }
  }
}
