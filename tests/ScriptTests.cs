using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The stand-in engine keeps static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
    /// <summary>
    /// Clearing sceneBuilder first makes LoadScene only empty the scene, so no example Build left
    /// over from ExampleTests recreates objects. xUnit makes a new instance for every test, so each
    /// test gets a fresh scene.
    /// </summary>
    public ScriptTests()
    {
        SceneManager.sceneBuilder = null;
        SceneManager.LoadScene("Test Scene");
        PlayerPrefs.DeleteAll();
    }

    internal static void RunUntil(Func<bool> done, Action frame)
    {
        for (int i = 0; i < 800 && !done(); i++) frame();
        Assert.True(done());
    }

    [Fact]
    public void MenuStoresPickedDoorsAndLoadsMainScene()
    {
        var menu = new GameObject("Menu").AddComponent<AIMainMenuController>();
        var from = new GameObject("From").AddComponent<Dropdown>();
        var to = new GameObject("To").AddComponent<Dropdown>();
        // One step runs Start on the new menu, if it has one, before the dropdown handlers are
        // called, as in a running game.
        Engine.Step();
        from.value = 2;
        menu.DropDownFromChanged(from);
        to.value = 5;
        menu.DropDownToChanged(to);
        menu.GoButtonPressed();
        // Dropdown values count from zero, so the value 2 is stored as door 3 and the value 5 as
        // door 6.
        Assert.Equal((3, 6, "Main Scene"),
            (PlayerPrefs.GetInt("DoorFromNumber"), PlayerPrefs.GetInt("DoorToNumber"), SceneManager.loadedScene));
    }

    [Fact]
    public void MenuGoWithUntouchedDropdownsTakesDoor1()
    {
        var menu = new GameObject("Menu").AddComponent<AIMainMenuController>();
        PlayerPrefs.SetInt("DoorFromNumber", 7);
        Engine.Step();
        menu.GoButtonPressed();
        // The 7 stored before the step does not survive: with untouched dropdowns, Go stores door
        // 1 for both ends.
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("DoorFromNumber"), PlayerPrefs.GetInt("DoorToNumber")));
    }

    [Fact]
    public void RestartClearsPrefsAndLoadsMenu()
    {
        PlayerPrefs.SetInt("DoorFromNumber", 3);
        new GameObject("Menu").AddComponent<AIMainMenuController>().RestartButtonPressed();
        Assert.Equal((0, "Menu Scene"), (PlayerPrefs.GetInt("DoorFromNumber"), SceneManager.loadedScene));
    }

    [Fact]
    public void CameraControllerShowsOnlyTheMatchingCamera()
    {
        var controller = new GameObject("CameraController").AddComponent<AICameraController>();
        foreach (var name in new[] { "Floor 1 Camera 1", "Floor 2 Camera 2" })
            controller.FloorCameraList.Add(new GameObject(name).AddComponent<Camera>());
        controller.RoomCameraList.Add(new GameObject("Door 6 Camera").AddComponent<Camera>());
        Func<string[]> shown = () => Object.FindObjectsOfType<Camera>().Where(c => c.enabled).Select(c => c.name).ToArray();
        controller.ChangeCameraOnFloor("Floor 2 Camera 2");
        Assert.Equal(new[] { "Floor 2 Camera 2" }, shown());
        controller.ChangeCameraToRoom("Door 6");
        Assert.Equal(new[] { "Door 6 Camera" }, shown());
        // A door with no matching room camera leaves every camera disabled.
        controller.ChangeCameraToRoom("Door 9");
        Assert.Empty(shown());
    }

    [Fact]
    public void SceneControllerSendsFigureToTheDoorAboveTarget()
    {
        var door = new GameObject("Door 3");
        door.transform.position = new Vector3(6f, 0f, 0f);
        var room = new GameObject("Room");
        room.transform.parent = door.transform;
        var target = new GameObject("Target");
        target.transform.parent = room.transform;
        // The target is placed after being parented, two levels under Door 3, and the figure must
        // be sent to that door's position.
        target.transform.position = new Vector3(4f, 0f, 1f);
        var agent = new GameObject("Agent");
        agent.AddComponent<NavMeshAgent>();
        var figure = new GameObject("AIThirdPersonController").AddComponent<NavMeshAgent>();
        var controller = new GameObject("Scene").AddComponent<AISceneController>();
        controller.target = target.transform;
        controller.agent = agent;
        RunUntil(() => figure.hasPath, Engine.Step);
        Assert.Equal(target.transform.position, agent.transform.position);
        Assert.Equal(door.transform.position, figure.destination);
    }

    [Fact]
    public void MoveToWalksToTarget()
    {
        var target = new GameObject("Target").transform;
        target.position = new Vector3(3f, 0f, 4f);
        var figure = new GameObject("Figure");
        figure.AddComponent<NavMeshAgent>();
        figure.AddComponent<MoveTo>().target = target;
        RunUntil(() => figure.transform.position.Equals(target.position), Engine.Step);
    }
}
