// Test helpers: a fresh engine, game state and save folder per test, and a shortcut to build
// objects the way a scene builder does.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    const BindingFlags Static = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

    /// <summary>Forgets the engine and the game's statics and points persistentDataPath at a new
    /// folder, as a first launch on a new device.</summary>
    public static string Fresh()
    {
        Engine.Reset();
        typeof(GameData).GetField("isAssetLoaded", Static).SetValue(null, false);
        foreach (FieldInfo field in typeof(RunTimeData).GetFields(Static))
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        string dir = Path.Combine(Path.GetTempPath(), "platformer-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Application.persistentDataPath = dir;
        return dir;
    }

    /// <summary>A new launch on the same device: the engine and the game's statics are forgotten.</summary>
    public static void Relaunch()
    {
        Engine.Reset();
        typeof(GameData).GetField("isAssetLoaded", Static).SetValue(null, false);
    }

    public static AudioSource Music()
    {
        return ((GameObject)typeof(GameData).GetField("gameObjectMusic", Static).GetValue(null)).GetComponent<AudioSource>();
    }

    /// <summary>A new object with the given tag and components, under parent when one is given.</summary>
    public static GameObject Make(string name, Transform parent = null, string tag = "Untagged", params Type[] components)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.parent = parent;
        foreach (Type type in components)
            typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
        return go;
    }

    /// <summary>Loads a scene made of build alone, then runs one frame so its Starts run.</summary>
    public static void Scene(string name, Action build)
    {
        Engine.AddScene(name, build);
        Engine.LoadScene(name);
        Engine.Step();
    }
}
