/*
 * Switches which camera renders: each method first disables every Camera in the scene, then
 * enables the camera in its list whose GameObject name matches.
 */
using UnityEngine;
using System.Collections.Generic;

public class AICameraController : MonoBehaviour {

    public List<Camera> FloorCameraList = new List<Camera>();
    public List<Camera> RoomCameraList = new List<Camera>();

  public void ChangeCameraToRoom(string cameraName)
  {
    //go through all the cameras in the scene and find them, disable them all
    
    foreach (Camera camera in Object.FindObjectsOfType<Camera>())
    {

      camera.enabled = false;

    }

    for (int i = 0; i < RoomCameraList.Count; i++)
    {
      // Room cameras are matched on the given name plus " Camera", so "X" enables the object named
      // "X Camera"; when no entry matches, every camera is left disabled.
      if (RoomCameraList[i].gameObject.name == cameraName + " Camera")
      {
        RoomCameraList[i].enabled = true;
      }
    }
  }

  public void ChangeCameraOnFloor(string cameraName)
  {
    foreach (Camera camera in Object.FindObjectsOfType<Camera>())
    {

      camera.enabled = false;

    }

    for (int i = 0; i < FloorCameraList.Count; i++)
    {
      if (FloorCameraList[i].gameObject.name == cameraName)
      {
        FloorCameraList[i].enabled = true;
      }
    }
  }
}
