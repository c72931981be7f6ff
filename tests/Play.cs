using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the scene that the start program builds, a frame at a time, with typed lines as input.
/// </summary>
static class Play
{
    public static void Start(bool keepSave = false)
    {
        if (!keepSave)
            File.Delete("PlayerPrefs.txt");
        Program.BuildGame();
        Engine.Frame();
    }

    /// <summary>
    /// Runs frames until every line is taken, then one more, and returns the screen it drew.
    /// </summary>
    public static string Type(params string[] lines)
    {
        foreach (string line in lines)
            Engine.lines.Enqueue(line);
        for (int i = 0; i < 100 && !Engine.lines.IsEmpty; i++)
            Engine.Frame();
        Assert.True(Engine.lines.IsEmpty, "not taken: " + string.Join(", ", Engine.lines));
        Engine.Frame();
        return Engine.screen;
    }

    public static void NewCareer()
    {
        Type("Career", "Alice", "OK");
    }

    public static T Menu<T>() where T : Component
    {
        return GameObject.Find("menu").GetComponent(typeof(T)) as T;
    }

    public static T Script<T>(GameObject gameObject) where T : Component
    {
        return gameObject.GetComponent(typeof(T)) as T;
    }
}
