// The start, doing Unity's part: each line of standard input is sent as a reading, then flown
// for one second.
using System;
using System.Reflection;
using System.Threading;
using UnityEngine;

public static class Flight
{
    public static void Main()
    {
        var feed = new SensorFeed();
        feed.Start();
        var aircraft = new GameObject();
        var body = aircraft.AddComponent<Rigidbody>();
        var movement = aircraft.AddComponent<AircraftMovement>();
        var camera = new GameObject().AddComponent<AircraftRotationCamera>();
        camera.ac = aircraft;
        camera.offset = new Vector3(0, 2, -10);
        Call(movement, "Start");
        // Waits until a client is connected, but for five seconds at most, since Broadcast only
        // reaches sessions open when it is called.
        SpinWait.SpinUntil(() => feed.clients > 0, 5000);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            feed.Send(line);
            // The reading reaches the client asynchronously, so this pause gives it time to arrive
            // before the steps below use it.
            Thread.Sleep(200);
            // Fifty steps at Time.fixedDeltaTime 0.02 s make the one simulated second per reading:
            // 50 × 0.02 = 1.
            for (int i = 0; i < 50; i++)
            {
                // The order matters: the scripts set velocity, Step then moves the body, and the
                // camera follows the position just reached.
                Call(movement, "Update");
                Call(movement, "FixedUpdate");
                body.Step();
                Call(camera, "FixedUpdate");
            }
            Console.WriteLine($"aircraft {aircraft.transform.position} facing {aircraft.transform.TransformDirection(Vector3.forward)}, camera {camera.transform.position}");
        }
        Call(movement, "OnDestroy");
        feed.Stop();
    }

    // Unity calls these private methods by name.
    public static void Call(object script, string method) =>
        script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(script, null);
}
