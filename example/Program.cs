// Example host: does Unity's part of starting the game. It builds each scene's objects in code when
// the scene loads (no scene files), runs the stand-in's frames and plays what a person does.
// Start: dotnet run --project example -- FROM TO   (doors 1 to 8; without them Go is pressed at once)
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    public static string shownCamera = "";
    private static readonly HashSet<string> shownTriggers = new HashSet<string>();

    public static void Main(string[] args)
    {
        Menu(args.Select(int.Parse).ToArray());
        while (SceneManager.loadedScene != "Restart Scene") Frame();
        Restart();
    }

    /// <summary>Opens the menu, picks the doors on its dropdowns as On Value Changed does, and presses Go.</summary>
    public static void Menu(params int[] doors)
    {
        SceneManager.sceneBuilder = Build;
        SceneManager.LoadScene("Menu Scene");
        Frame();
        var menu = Object.FindObjectsOfType<AIMainMenuController>()[0];
        if (doors.Length == 2)
        {
            var from = GameObject.Find("From Dropdown").GetComponent<Dropdown>();
            from.value = doors[0] - 1;
            menu.DropDownFromChanged(from);
            var to = GameObject.Find("To Dropdown").GetComponent<Dropdown>();
            to.value = doors[1] - 1;
            menu.DropDownToChanged(to);
        }
        menu.GoButtonPressed();
    }

    public static void Restart() => Object.FindObjectsOfType<AIMainMenuController>()[0].RestartButtonPressed();

    /// <summary>One frame, then what the screen shows: the camera in view and door animations started.</summary>
    public static void Frame()
    {
        Engine.Step();
        var shown = string.Join(", ", Object.FindObjectsOfType<Camera>().Where(c => c.enabled).Select(c => c.name));
        if (shown != shownCamera) Print("Camera: " + (shown == "" ? "none" : shown));
        shownCamera = shown;
        foreach (var animator in Object.FindObjectsOfType<Animator>())
            foreach (var line in animator.triggers.Select(t => animator.transform.parent.name + " animation: " + t))
                if (shownTriggers.Add(line)) Print(line);
    }

    private static void Print(string line) => Console.WriteLine($"[{Engine.time:0.000}s] {line}");

    private static void Build(string scene)
    {
        shownCamera = "";
        shownTriggers.Clear();
        Print("Scene: " + scene);
        if (scene != "Main Scene")
        {
            new GameObject("Menu").AddComponent<AIMainMenuController>();
            if (scene == "Menu Scene")
            {
                new GameObject("From Dropdown").AddComponent<Dropdown>();
                new GameObject("To Dropdown").AddComponent<Dropdown>();
            }
            return;
        }
        var cameras = new GameObject("CameraController").AddComponent<AICameraController>();
        foreach (var name in new[] { "Floor 1 Camera 1", "Floor 1 Camera 2", "Floor 1 Camera 3", "Floor 2 Camera 2", "Floor 2 Camera 3" })
            cameras.FloorCameraList.Add(new GameObject(name).AddComponent<Camera>());
        // Floor 1 lies at x 0 to 6, the stairs at x 8 to 10 rise to floor 2 at x 12 to 18, 3 up.
        for (int number = 1; number <= 8; number++)
        {
            var floor = number > 4 ? 1 : 0;
            var door = Place("Door " + number, new Vector3(floor * 12 + (number - 1) % 4 * 2, floor * 3, 0f), null);
            var aim = Place("Door " + number + " Aim", door.transform.position + new Vector3(0f, 0f, 1f), door);
            Place("Door Anim", door.transform.position, door).AddComponent<Animator>();
            var agent = Place("Agent", door.transform.position + new Vector3(0f, 0f, -2f), door);
            agent.AddComponent<NavMeshAgent>();
            agent.AddComponent<AIAgentMoveTo>().target = aim.transform;
            cameras.RoomCameraList.Add(new GameObject("Door " + number + " Camera").AddComponent<Camera>());
        }
        var walker = new GameObject("AIThirdPersonController");
        walker.AddComponent<NavMeshAgent>();
        walker.AddComponent<Collider>();
        walker.AddComponent<AIPlayerMoveTo>();
        walker.AddComponent<AICameraTrigger>();
        var x = 8f;
        foreach (var name in new[] { "Floor 1 Camera 3 Trigger", "Floor 2 Camera 3 Trigger", "Floor 2 Camera 2 Trigger" })
            Place(name, new Vector3(x++, 1.5f, 0f), null).AddComponent<Collider>().size = new Vector3(0.5f, 4f, 4f);
    }

    private static GameObject Place(string name, Vector3 position, GameObject parent)
    {
        var placed = new GameObject(name);
        placed.transform.position = position;
        placed.transform.parent = parent?.transform;
        return placed;
    }
}
