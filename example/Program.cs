/*
 * The example host: plays the part of the Unity player for the game's main flow. It registers the
 * scenes the run opens, with only the objects the run uses, then clicks, holds buttons and
 * delivers contacts through the scripts' own handlers. Usage: dotnet run --project example -- DATA_DIR
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static ButtonPlayBehaviour playButton;
    static WorldButton worldButton;
    static LevelButton[] levelButtons;
    static PlayerController player;
    static Transform coinParent, coin, collector;
    static Collider2D ground, checkpoint, spikes, finish;
    static Canvas winCanvas;
    static UIWinBehaviour nextLevelButton;

    static void Main(string[] args)
    {
        Application.persistentDataPath = Directory.CreateDirectory(args.Length > 0 ? args[0] : "data").FullName;

        Engine.AddScene("main_menu", () =>
        {
            new GameObject("LoadSavedData").AddComponent<LoadSavedData>();
            playButton = UI<ButtonPlayBehaviour>("ButtonPlay");
        });
        Engine.AddScene("WorldSelect", () => worldButton = UI<WorldButton>("WorldButton"));
        Engine.AddScene("world_one_level_select", () =>
        {
            levelButtons = new LevelButton[2];
            for (int i = 0; i < 2; i++)
            {
                levelButtons[i] = UI<LevelButton>("LevelButton" + (i + 1));
                levelButtons[i].buttonLevel = i + 1;
                levelButtons[i].isButton = true;
                levelButtons[i].width = levelButtons[i].height = 2;
                levelButtons[i].GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
            }
        });
        Engine.AddScene("loading", () => new GameObject("LoadingText").AddComponent<Text>().gameObject.AddComponent<LoadingBehaviour>());
        for (int level = 1; level <= 10; level++)
            Engine.AddScene("level_" + level, BuildLevel);

        Engine.LoadScene("main_menu");
        Engine.Step();
        playButton.StartGame();
        Engine.Step(3);
        worldButton.OnClick();
        Engine.Step(3);
        foreach (LevelButton button in levelButtons)
            Console.WriteLine("Level " + button.buttonLevel + ": " + (button.GetComponent<Image>().color.r == 1 ? "unlocked" : "locked")
                + ", stars shown " + button.GetComponentsInChildren<StarRotation>().Length);
        levelButtons[0].LoadLevel();
        Engine.Step(3);

        player.rightPointerDown();
        RunUntil(() => player.transform.position.x >= coin.position.x);
        coin.gameObject.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        RunUntil(() => Vector3.Distance(coin.position, collector.position) < 0.5f);
        collector.gameObject.SendMessage("OnTriggerEnter2D", coin.GetComponent<Collider2D>());
        Console.WriteLine("Coins: " + RunTimeData.starFound + " / " + RunTimeData.starFoundIndex.Length);
        RunUntil(() => player.transform.position.x >= checkpoint.transform.position.x);
        checkpoint.gameObject.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        RunUntil(() => player.transform.position.x >= spikes.transform.position.x - 0.5f);
        player.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(spikes, player.transform.position));
        Console.WriteLine("The player died at x " + player.transform.position.x.ToString("F1"));
        RunUntil(() => Application.loadedLevelName == "loading");
        RunUntil(() => Application.loadedLevelName == "level_1");
        Engine.Step();
        Console.WriteLine("Back at x " + player.transform.position.x.ToString("F1") + " with " + (coinParent.childCount == 0 ? "the coin taken" : "the coin back")
            + ", coins " + RunTimeData.starFound + " / " + RunTimeData.starFoundIndex.Length);

        player.rightPointerDown();
        RunUntil(() => player.transform.position.x >= spikes.transform.position.x - 1.5f);
        player.upTouchDown();
        player.upTouchUp();
        RunUntil(() => player.transform.position.x >= finish.transform.position.x);
        player.gameObject.SendMessage("OnTriggerEnter2D", finish);
        RunUntil(() => winCanvas.enabled);
        Console.WriteLine("Level 1 scored " + GameData.GetScoreData(1).GetString() + "; win menu stars lit:"
            + Lit(1, "complete") + Lit(2, "all coins") + Lit(3, "no fatality"));
        Console.WriteLine("world_one.uml: " + File.ReadAllText(Path.Combine(Application.persistentDataPath, "world_one.uml")));

        nextLevelButton.OnClickButtonNextLevel();
        Engine.Step(3);
    }

    static string Lit(int child, string star)
    {
        return winCanvas.transform.GetChild(child).GetComponent<Image>().color.a == 1 ? " " + star : "";
    }

    /// <summary>Runs frames until condition holds. The host stands in for collision detection
    /// on the ground: a player that still has its colliders lands on it.</summary>
    static void RunUntil(Func<bool> condition)
    {
        for (int frame = 0; !condition(); frame++)
        {
            if (frame == 5000)
                throw new TimeoutException("The run got stuck in " + Application.loadedLevelName);
            Engine.Step();
            Rigidbody2D body = player == null ? null : player.GetComponent<Rigidbody2D>();
            if (body != null && player.GetComponent<BoxCollider2D>() != null && body.position.y < 1 && body.velocity.y < 0)
            {
                body.position = new Vector2(body.position.x, 1);
                body.velocity = new Vector2(body.velocity.x, 0);
                player.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(ground, body.position));
            }
        }
    }

    /// <summary>A UI element with an Image, a Text child and the behaviour T.</summary>
    static T UI<T>(string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.AddComponent<Image>();
        new GameObject(name + "Text").AddComponent<Text>().transform.parent = go.transform;
        return go.AddComponent<T>();
    }

    static T Place<T>(string name, string tag, float x, float y) where T : Collider2D
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y, 0);
        return go.AddComponent<T>();
    }

    static void BuildLevel()
    {
        GameObject cameraObject = new GameObject("Main Camera") { tag = "MainCamera" };
        cameraObject.AddComponent<Camera>();
        cameraObject.transform.position = new Vector3(0, 6, -10);
        CameraController cameraController = cameraObject.AddComponent<CameraController>();
        cameraController.background1 = new GameObject("Background1").transform;
        cameraController.background2 = new GameObject("Background2").transform;
        cameraController.maxX = 100;
        cameraController.cameraSpeed = 0.2f;

        GameObject controls = new GameObject("CanvasController");
        controls.AddComponent<GraphicRaycaster>();
        controls.AddComponent<CanvasGroup>();

        winCanvas = new GameObject("CanvasWinUI").AddComponent<Canvas>();
        winCanvas.enabled = false;
        winCanvas.gameObject.AddComponent<GraphicRaycaster>().enabled = false;
        string[] winChildren = { "Panel", "StarComplete", "StarAllCoins", "StarNoFatality" };
        foreach (string name in winChildren)
        {
            Image image = new GameObject(name).AddComponent<Image>();
            image.color = new Color(1, 1, 1, 0.3f);
            image.transform.parent = winCanvas.transform;
        }
        nextLevelButton = UI<UIWinBehaviour>("ButtonNextLevel");
        nextLevelButton.UIType = 5;
        nextLevelButton.transform.parent = winCanvas.transform;

        collector = Place<BoxCollider2D>("CoinCollector", "Untagged", 8, 10).transform;
        collector.parent = cameraObject.transform;
        CoinDestroyer coinDestroyer = collector.gameObject.AddComponent<CoinDestroyer>();
        coinDestroyer.textCoin = new GameObject("TextCoin").AddComponent<Text>();
        coinDestroyer.textCoin.gameObject.AddComponent<TextCoinBehaviour>();
        coinDestroyer.imageBar = new GameObject("BarCoin").AddComponent<Image>();

        coinParent = new GameObject("Coins").transform;
        coin = Place<CircleCollider2D>("Coin", "coin", 4, 1).transform;
        coin.parent = coinParent;
        coin.gameObject.AddComponent<CoinBehaviour>().collector = collector;

        ground = Place<BoxCollider2D>("Ground", "tile_top", 50, 0);
        ((BoxCollider2D)ground).size = new Vector2(200, 1);
        checkpoint = Place<BoxCollider2D>("CheckPoint", "Untagged", 10, 1);
        checkpoint.gameObject.AddComponent<CheckPointListener>();
        spikes = Place<BoxCollider2D>("Spikes", "spikes", 14, 1);
        finish = Place<BoxCollider2D>("FinishSign", "Untagged", 24, 1);

        GameObject body = new GameObject("Player") { tag = "player" };
        body.transform.position = new Vector3(0, 1, -1);
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<BoxCollider2D>();
        body.AddComponent<CircleCollider2D>();
        body.AddComponent<AudioSource>();
        body.AddComponent<AudioSource>();
        body.AddComponent<Animator>();
        body.AddComponent<SpriteRenderer>();
        player = body.AddComponent<PlayerController>();
        player.cameraController = cameraController;
        player.canvasController = controls.AddComponent<Canvas>();
        player.canvasWinUI = winCanvas;
        player.coinParent = coinParent;
        player.playerSpeed = 5;
        player.jumpPower = 400;
        cameraController.targetPlayer = body.transform;
    }
}
