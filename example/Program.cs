// The start: plays the engine's part. Builds the scene, then runs a frame for each command of standard input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// Set by BuildScene; Command invokes handlers on it, so BuildScene must run before any
    /// command.
    /// </summary>
    static GamePlay gamePlay;

    public static void Main()
    {
        BuildScene();
        for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Command(line));
    }

    public static void BuildScene()
    {
        // Clearing the list lets BuildScene run again, as each test does, without old objects
        // being found.
        Engine.objects.Clear();
        var car = new GameObject("Car") { tag = "Car" };
        var player = new GameObject("Player") { tag = "Player" };
        // The inner assignment's value is car.transform, so graphic and player both become
        // children of car.
        player.transform.parent = new GameObject("graphic").transform.parent = car.transform;
        player.AddComponent<Car>().wheelColliders = Enumerable.Range(0, 4).Select(_ => player.AddComponent<WheelCollider>()).ToArray();
        // An inactive template: Find and frames skip it and its children, and StartGO activates
        // copies of it.
        car.SetActive(false);
        var start = new GameObject("Start").AddComponent<StartCars>();
        start.car = car;
        start.joystick = new GameObject("Joystick") { tag = "Joystick" };
        start.joystick.SetActive(false);
        // Runs before the first frame; the copied Car's wheelColliders point at the copied wheels
        // because Instantiate remaps references.
        start.StartGO();
        new GameObject("R").AddComponent<Image>().sprite = (Sprite)Resources.Load("levier_2", typeof(Sprite));
        new GameObject("SelectedMenu");
        new GameObject("Finish").AddComponent<Finish>();
        gamePlay = new GameObject("GamePlay").AddComponent<GamePlay>();
        gamePlay.left = MakeButton("left");
        gamePlay.right = MakeButton("right");
        gamePlay.up = MakeButton("up");
        Engine.RunFrame();
    }

    static Button MakeButton(string name)
    {
        var button = new GameObject(name);
        button.AddComponent<EventTrigger>();
        return button.AddComponent<Button>();
    }

    // press|release left|right|up touches a button; a handler's name clicks it.
    public static string Command(string line)
    {
        string[] words = line.Split(' ');
        // For press right the last word finds the right button's trigger; R finds the image
        // object, which has no EventTrigger, so R falls through to the handlers.
        var trigger = GameObject.Find(words[^1])?.GetComponent<EventTrigger>();
        // Only a public, parameterless method declared on GamePlay itself and named exactly as the
        // whole line can run; inherited members are excluded.
        var handler = typeof(GamePlay).GetMethod(line, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        if (trigger != null && words[0] == "press") trigger.OnPointerDown();
        else if (trigger != null && words[0] == "release") trigger.OnPointerUp();
        else if (handler != null) handler.Invoke(gamePlay, null);
        // The frame after the input lets Car.FixedUpdate turn move and moveUp into wheel values
        // before they are read.
        Engine.RunFrame();
        var car = GameObject.FindGameObjectWithTag("Player").GetComponent<Car>();
        var wheel = car.wheelColliders[0];
        return $"move {car.move}, moveUp {car.moveUp}, steer {wheel.steerAngle}, torque {wheel.motorTorque}, brake {wheel.brakeTorque}, " +
            $"lever {gamePlay.r.GetComponent<Image>().sprite.name}, lights {(GameObject.Find("graphic") == null ? "off" : "on")}, " +
            $"menu {(GameObject.Find("SelectedMenu") == null ? "closed" : "open")}, time {Finish.totalTime:0.00}";
    }
}
