/*
 * Handles the menu: it clears all PlayerPrefs when the scene starts, stores the start and end door
 * numbers chosen in two dropdowns, and loads "Main Scene" with any unset door defaulted to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AIMainMenuController : MonoBehaviour {
  // Use this for initialization
  void Start () {
    PlayerPrefs.DeleteAll();
  }
	
  // Update is called once per frame
  void Update () {
	
  }

  public void GoButtonPressed()
  {
    Debug.Log("Go to main scene");

    if (PlayerPrefs.GetInt("DoorFromNumber") == 0)
    {
      PlayerPrefs.SetInt("DoorFromNumber", 1);
    }

    if (PlayerPrefs.GetInt("DoorToNumber") == 0)
    {
      PlayerPrefs.SetInt("DoorToNumber", 1);
    }

    SceneManager.LoadScene("Main Scene");
  }

  public void DropDownToChanged(Dropdown ToDropDown)
  {
    Debug.Log("Drop to changed" + ToDropDown.value);
    // Dropdown values are zero-based, so option 0 stores door 1; GoButtonPressed treats a stored 0
    // as unset.
    PlayerPrefs.SetInt("DoorToNumber", ToDropDown.value + 1);
  }

  public void DropDownFromChanged(Dropdown FromDropDown)
  {
    Debug.Log("Drop to changed" + FromDropDown.value);
    PlayerPrefs.SetInt("DoorFromNumber", FromDropDown.value + 1);
  }

  public void RestartButtonPressed()
  { 
    PlayerPrefs.DeleteAll();
    SceneManager.LoadScene("Menu Scene");
  }
}
