/*
 * Tests the aircraft and camera scripts in the same way example/Flight.cs drives them, by calling
 * their private Unity methods by name. The first test sends one reading over the websocket feed
 * and expects the aircraft to turn and move. The second test needs no feed; it checks where the
 * camera ends up behind a posed aircraft.
 */
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;
using N = System.Numerics;

// One class: the sensor feed's port is fixed.
public class FlightTests
{
    [Fact]
    public void ReadingIsLoggedAndFlown()
    {
        var feed = new SensorFeed();
        feed.Start();
        var aircraft = new GameObject();
        var body = aircraft.AddComponent<Rigidbody>();
        var movement = aircraft.AddComponent<AircraftMovement>();
        Flight.Call(movement, "Start");
        Assert.True(SpinWait.SpinUntil(() => feed.clients > 0, 5000));
        var log = new StringWriter();
        Console.SetOut(log);
        feed.Send("[1, 2, 3, 4, 5, 0.5, 0.25, 0.1]");
        // Console.SetOut wraps the writer in a synchronized one that locks itself on each write,
        // so locking Console.Out keeps the log still while it is read.
        Assert.True(SpinWait.SpinUntil(() => { lock (Console.Out) return log.ToString().Contains("0.1 0.25 0.5"); }, 5000));
        Flight.Call(movement, "Update");
        Flight.Call(movement, "FixedUpdate");
        feed.Stop();
        var turn = Quaternion.Euler(-5, 0, -10);
        // q and -q are the same rotation, so the absolute dot product is compared with 1 to five
        // places.
        Assert.Equal(1, MathF.Abs(N.Quaternion.Dot(turn, body.rotation)), 5);
        // One FixedUpdate from rest is expected to leave the velocity at speed × 0.02 along the
        // turned heading.
        Near(turn * Vector3.forward * (movement.speed * Time.fixedDeltaTime), body.velocity);
    }

    [Fact]
    public void CameraChasesAircraft()
    {
        var aircraft = new GameObject();
        aircraft.transform.position = new Vector3(1, 2, 3);
        aircraft.transform.rotation = Quaternion.Euler(10, 20, 30);
        var camera = new GameObject().AddComponent<AircraftRotationCamera>();
        camera.ac = aircraft;
        camera.offset = new Vector3(0, 2, -10);
        // With a large speed on the first call and 1 on the second, the camera is expected to sit
        // exactly at the rotated offset and be pitched 0.5° about its x axis.
        camera.cameraSpeed = 100;
        Flight.Call(camera, "FixedUpdate");
        camera.cameraSpeed = 1;
        Flight.Call(camera, "FixedUpdate");
        Near(aircraft.transform.rotation * camera.offset + aircraft.transform.position, camera.transform.position);
        Near(aircraft.transform.rotation * Quaternion.Euler(0.5f, 0, 0) * Vector3.forward, camera.transform.rotation * Vector3.forward);
    }

    /// <summary>
    /// The vectors pass when the Euclidean distance between them is under 1e-4.
    /// </summary>
    private static void Near(Vector3 expected, Vector3 actual) => Assert.True(N.Vector3.Distance(expected, actual) < 1e-4f);
}
