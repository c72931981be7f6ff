// The start program: does the engine's part for the game's scripts (see stubs/). It builds the menu
// scene and the race level, runs the frames in real time and turns typed lines into input.
using System;
using System.Threading;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// The race level's car of the human player; GeneralManager renames it, so it is kept here.
    /// </summary>
    public static GameObject playerCar;

    public static void Main()
    {
        BuildGame();
        new Thread(() =>
        {
            for (string line; (line = Console.ReadLine()) != null;)
                Engine.lines.Enqueue(line.Trim());
        }) { IsBackground = true }.Start();

        string printed = "";
        while (!Engine.quit)
        {
            Engine.Frame();
            if (Engine.screen != printed)
                Console.WriteLine("----" + Environment.NewLine + (printed = Engine.screen));
            Thread.Sleep((int)(Time.deltaTime * 1000));
        }
    }

    /// <summary>
    /// The first scene: the "menu" object with every menu script, the race level, and the pedals.
    /// </summary>
    public static void BuildGame()
    {
        Engine.Reset();
        playerCar = null;
        Engine.levels["race"] = BuildRace;
        foreach (string pedal in new[] { "Gas", "GasStop", "Brake", "BrakeStop" })
        {
            Engine.commands[pedal] = () =>
            {
                playerCar?.SendMessage(pedal);
                return playerCar != null;
            };
        }

        GameObject menu = new GameObject("menu");
        foreach (Type script in new[] { typeof(MainMenu), typeof(CareerMenu), typeof(InGameGUI), typeof(LeagueTable), typeof(LeagueData), typeof(GarrageManager), typeof(GeneralManager) })
        {
            menu.AddComponent(script);
        }
    }

    /// <summary>
    /// Six cars side by side at z 0, a camera that follows the player's car, and "Cube1", which Jump
    /// switches it to.
    /// </summary>
    public static void BuildRace()
    {
        for (int i = 0; i < 6; i++)
        {
            GameObject car = new GameObject(i == 0 ? "PlayerCar" : "Car" + i);
            car.transform.position = new Vector3(i * 4, 0, 0);
            car.AddComponent(typeof(Rigidbody));
            AddTorque addTorque = car.AddComponent(typeof(AddTorque)) as AddTorque;
            addTorque.carAudioSource = car.AddComponent(typeof(AudioSource)) as AudioSource;
            addTorque.wheelColliderLeft = car.AddComponent(typeof(WheelCollider)) as WheelCollider;
            addTorque.wheelColliderRight = car.AddComponent(typeof(WheelCollider)) as WheelCollider;
            addTorque.wheelColliderLeftRear = car.AddComponent(typeof(WheelCollider)) as WheelCollider;
            addTorque.wheelColliderRightRear = car.AddComponent(typeof(WheelCollider)) as WheelCollider;
            addTorque.car = car;
            if (i == 0)
                playerCar = car;
        }

        GameObject camera = new GameObject("Camera");
        camera.transform.position = new Vector3(10, 5, -10);
        (camera.AddComponent(typeof(Follow)) as Follow).target = playerCar.transform;
        Switch cameraSwitch = camera.AddComponent(typeof(Switch)) as Switch;
        camera.AddComponent(typeof(CameraFollow));

        cameraSwitch.switchToTarget = new GameObject("Cube1").AddComponent(typeof(Move1)).transform;
    }
}
