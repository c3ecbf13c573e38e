using System;
using System.IO;
using System.Net;
using System.Net.Http;
using CloudDatabase;
using Facebook.Unity;
using strange.extensions.context.impl;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts every test from an empty engine, empty PlayerPrefs and no contexts.
/// </summary>
public abstract class GameTest {
    protected GameTest() {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Context.firstContext = null;
        HDGlobal.crossContext = null;
        HDFirebase.BackgroundSyncIsEnabled = false;
        AudioSFX.muted = AudioBGM.muted = false;
        FB.LogOut();
        CloudStore.SignOut();
        CloudStore.DeleteAll();
        // The bonus-room check goes to a closed port on this machine unless a test serves it.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9");
    }

    /// <summary>Builds the example host's room scene and runs its first frame.</summary>
    protected static void StartRoom() {
        RoomScene.Register();
        Engine.LoadScene(RoomScene.NAME);
        Engine.Frame();
    }

    protected static T Find<T>(string path) {
        return RoomScene.Find(path).GetComponent<T>();
    }

    /// <summary>Runs the action and returns what it wrote to the console.</summary>
    protected static string Output(Action action) {
        TextWriter console = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        try {
            action();
        } finally {
            Console.SetOut(console);
        }
        return writer.ToString();
    }
}
