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

    /// <summary>A new object at (x, y) with the given tag, components and, last, T.</summary>
    public static T Put<T>(float x, float y, string tag = "Untagged", params Type[] components) where T : Component
    {
        GameObject go = Make(typeof(T).Name, null, tag, components);
        go.transform.position = new Vector3(x, y, 0);
        return go.AddComponent<T>();
    }

    /// <summary>A physics body at (x, y) with T, kept off gravity.</summary>
    public static T Body<T>(float x, float y) where T : Component
    {
        T thing = Put<T>(x, y, "Untagged", typeof(Rigidbody2D));
        thing.GetComponent<Rigidbody2D>().gravityScale = 0;
        return thing;
    }

    public static GameObject Player()
    {
        return Make("Player", null, "player", typeof(BoxCollider2D), typeof(Rigidbody2D));
    }

    /// <summary>The objects of the loaded scene, for those the scripts make without a reference.</summary>
    public static System.Collections.Generic.List<GameObject> Objects()
    {
        return (System.Collections.Generic.List<GameObject>)typeof(Engine).GetField("objects", Static).GetValue(null);
    }

    /// <summary>The level built by the last load of a scene registered with AddLevel.</summary>
    public static Level level;

    /// <summary>Registers a level scene with the given number of coins, and the loading scene.</summary>
    public static void AddLevel(string name, int coins = 1)
    {
        Engine.AddScene(name, () => level = new Level(coins));
        Engine.AddScene("loading", () => Make("Loading", null, "Untagged", typeof(UnityEngine.UI.Text), typeof(LoadingBehaviour)));
    }

    /// <summary>Opens a level as the level select does, and runs its first frame.</summary>
    public static Level Play(int number, int coins = 1)
    {
        AddLevel("level_" + number, coins);
        RunTimeData.currentLevel = number;
        Engine.LoadScene("level_" + number);
        Engine.Step();
        return level;
    }

    /// <summary>Sends a contact from other to target: a trigger with other's collider, or a
    /// collision at point.</summary>
    public static void Touch(Component target, Component other, string message = "OnTriggerEnter2D")
    {
        target.gameObject.SendMessage(message, other.GetComponent<Collider2D>());
    }

    public static void Hit(Component target, Component other, Vector2 point, string message = "OnCollisionEnter2D")
    {
        target.gameObject.SendMessage(message, new Collision2D(other.GetComponent<Collider2D>(), point));
    }

    /// <summary>Loads a scene made of build alone, then runs one frame so its Starts run.</summary>
    public static void Scene(string name, Action build)
    {
        Engine.AddScene(name, build);
        Engine.LoadScene(name);
        Engine.Step();
    }
}

/// <summary>A level as a scene sets it up: camera with backgrounds, control and win canvases, coins
/// under one parent flying to a collector on the camera, and the player.</summary>
class Level
{
    public readonly PlayerController player;
    public readonly CameraController camera;
    public readonly GameObject controls;
    public readonly Canvas win;
    public readonly Transform coins;
    public readonly CoinDestroyer collector;

    public Level(int coinCount)
    {
        camera = Game.Make("Main Camera", null, "MainCamera", typeof(Camera), typeof(CameraController)).GetComponent<CameraController>();
        camera.background1 = new GameObject("Background1").transform;
        camera.background2 = new GameObject("Background2").transform;
        camera.maxX = 100;
        camera.cameraSpeed = 0.1f;
        controls = Game.Make("CanvasController", null, "Untagged", typeof(Canvas), typeof(UnityEngine.UI.GraphicRaycaster), typeof(CanvasGroup));
        win = Game.Make("CanvasWinUI", null, "Untagged", typeof(Canvas), typeof(UnityEngine.UI.GraphicRaycaster)).GetComponent<Canvas>();
        win.enabled = false;
        for (int i = 0; i < 4; i++)
            Game.Make("WinChild" + i, win.transform, "Untagged", typeof(UnityEngine.UI.Image)).GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0.3f);
        collector = Game.Make("Collector", camera.transform, "Untagged", typeof(BoxCollider2D), typeof(CoinDestroyer)).GetComponent<CoinDestroyer>();
        collector.textCoin = Game.Make("TextCoin", null, "Untagged", typeof(UnityEngine.UI.Text)).GetComponent<UnityEngine.UI.Text>();
        collector.imageBar = Game.Make("BarCoin", null, "Untagged", typeof(UnityEngine.UI.Image)).GetComponent<UnityEngine.UI.Image>();
        coins = new GameObject("Coins").transform;
        for (int i = 0; i < coinCount; i++)
        {
            CoinBehaviour coin = Game.Make("Coin" + i, coins, "coin", typeof(CircleCollider2D), typeof(CoinBehaviour)).GetComponent<CoinBehaviour>();
            coin.transform.position = new Vector3(3 + i, 1, 0);
            coin.coinIndex = i;
            coin.collector = collector.transform;
        }
        player = Game.Make("Player", null, "player", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(CircleCollider2D),
            typeof(AudioSource), typeof(AudioSource), typeof(Animator), typeof(SpriteRenderer), typeof(PlayerController)).GetComponent<PlayerController>();
        player.transform.position = new Vector3(0, 1, -1);
        // No ground is detected here: gravity off keeps the player on its line.
        player.GetComponent<Rigidbody2D>().gravityScale = 0;
        player.cameraController = camera;
        player.canvasController = controls.GetComponent<Canvas>();
        player.canvasWinUI = win;
        player.coinParent = coins;
        player.playerSpeed = 5;
        player.jumpPower = 400;
        player.spriteDead = new Sprite();
        camera.targetPlayer = player.transform;
    }
}
