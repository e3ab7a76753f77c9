/*
 * Drives the example host end to end through Program.Menu and Program.Frame. One test walks from
 * door 2 to door 6 and checks the order of the cameras shown, that the walker ends on the door's
 * aim point, that the open trigger is set, that the restart scene follows three seconds later and
 * that Restart returns to the menu. The other starts at door 6 and checks that the floor 2 cameras
 * come first and that an unknown collider leaves the camera alone.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ExampleTests
{
    [Fact]
    public void WalkFromDoor2ToDoor6OpensDoor6AndRestarts()
    {
        Program.Menu(2, 6);
        var cameras = new List<string>();
        ScriptTests.RunUntil(() => cameras.LastOrDefault() == "Door 6 Camera", () =>
        {
            Program.Frame();
            if (Program.shownCamera != cameras.LastOrDefault()) cameras.Add(Program.shownCamera);
        });
        Assert.Equal(new[] { "Floor 1 Camera 1", "Floor 1 Camera 3", "Floor 2 Camera 3", "Floor 2 Camera 2", "Door 6 Camera" }, cameras);
        var door = GameObject.Find("Door 6").transform;
        var aim = door.FindChild("Door 6 Aim").position;
        Assert.Equal(aim, GameObject.Find("AIThirdPersonController").transform.position);

        var animator = door.FindChild("Door Anim").GetComponent<Animator>();
        ScriptTests.RunUntil(() => animator.triggers.Contains("OpenDoor"), Program.Frame);
        Assert.Equal(aim, door.FindChild("Agent").position);
        var opened = Engine.time;
        // Emptying the recorded triggers lets the final tuple show that no animation is set again
        // on this door before the scene changes.
        animator.triggers.Clear();
        ScriptTests.RunUntil(() => SceneManager.loadedScene != "Main Scene", Program.Frame);
        Assert.Equal(("Restart Scene", 3f, 0), (SceneManager.loadedScene, Engine.time - opened, animator.triggers.Count));
        Program.Restart();
        Assert.Equal("Menu Scene", SceneManager.loadedScene);
    }

    [Fact]
    public void StartDoorAbove4TakesTheFloor2Branch()
    {
        Program.Menu(6, 2);
        Program.Frame();
        Assert.Equal("Floor 2 Camera 2", Program.shownCamera);
        ScriptTests.RunUntil(() => Program.shownCamera != "Floor 2 Camera 2", Program.Frame);
        Assert.Equal("Floor 2 Camera 3", Program.shownCamera);
        // This collider matches none of the camera trigger names and sits on the walker, so its
        // entry must not change the camera shown.
        var stray = new GameObject("Stray Trigger").AddComponent<Collider>();
        stray.transform.position = GameObject.Find("AIThirdPersonController").transform.position;
        Program.Frame();
        Assert.Equal("Floor 2 Camera 3", Program.shownCamera);
    }
}
