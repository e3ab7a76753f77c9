/*
 * When this object enters a trigger collider with one of three known names, it asks the scene's
 * CameraController to show a floor camera. Which camera is chosen depends on whether the stored
 * start door number is above 4.
 */
using UnityEngine;

public class AICameraTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

  void OnTriggerEnter(Collider other)
  {
    Debug.Log("Collider " + other.name);
    
    if (other.name == "Floor 1 Camera 3 Trigger")
    {
      // PlayerPrefs.GetInt returns 0 for a missing key, which takes the else branch; start doors 5
      // and above pick a different camera than doors 1 to 4 for the same trigger.
      if (PlayerPrefs.GetInt("DoorFromNumber") > 4)
      {
        GameObject.Find("CameraController").GetComponent<AICameraController>().ChangeCameraOnFloor("Floor 1 Camera 2");
      }
      else
      {
        GameObject.Find("CameraController").GetComponent<AICameraController>().ChangeCameraOnFloor("Floor 1 Camera 3");
      }
    }

    if (other.name == "Floor 2 Camera 3 Trigger")
    {
      if (PlayerPrefs.GetInt("DoorFromNumber") > 4)
      {
        GameObject.Find("CameraController").GetComponent<AICameraController>().ChangeCameraOnFloor("Floor 1 Camera 3");
      }
      else
      {
        GameObject.Find("CameraController").GetComponent<AICameraController>().ChangeCameraOnFloor("Floor 2 Camera 3");
      }
    }

    if (other.name == "Floor 2 Camera 2 Trigger")
    {
      if (PlayerPrefs.GetInt("DoorFromNumber") > 4)
      {
        GameObject.Find("CameraController").GetComponent<AICameraController>().ChangeCameraOnFloor("Floor 2 Camera 3");
      }
      else
      {
        GameObject.Find("CameraController").GetComponent<AICameraController>().ChangeCameraOnFloor("Floor 2 Camera 2");
      }
    }
  }
}
