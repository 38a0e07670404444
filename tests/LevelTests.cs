using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    static void TakeCoin(Level level, int index)
    {
        Transform coin = level.coins.GetChild(index);
        Game.Touch(coin, level.player);
        Engine.Step(10);
        Game.Touch(level.collector, coin);
        Engine.Step();
    }

    [Fact]
    public void DeathHoldsTheCameraAndRestartsAtTheCheckpointWithCoinsKept()
    {
        Game.Fresh();
        GameData.LoadData();
        Level level = Game.Play(1, 2);
        TakeCoin(level, 0);
        Assert.Equal("1 / 2", level.collector.textCoin.text);
        GameObject checkpoint = Game.Make("CheckPoint", null, "Untagged", typeof(BoxCollider2D), typeof(CheckPointListener));
        checkpoint.transform.position = new Vector3(6, 1, 0);
        Game.Touch(checkpoint.transform, level.player);

        level.player.transform.position = new Vector3(8, 1, -1);
        Engine.Step(100);
        GameObject spikes = Game.Make("Spikes", null, "spikes", typeof(BoxCollider2D));
        Game.Hit(level.player, spikes.transform, new Vector2(8, 1));
        Assert.Same(level.player.spriteDead, level.player.GetComponent<SpriteRenderer>().sprite);
        Assert.False(level.controls.GetComponent<GraphicRaycaster>().enabled);
        Assert.Equal(0.1f, level.controls.GetComponent<CanvasGroup>().alpha);
        Assert.False(RunTimeData.isNoFatality);

        Engine.Step(90);
        Assert.Equal(8, level.camera.transform.position.x, 1);
        Assert.Equal(1, level.camera.transform.position.y, 1);

        Engine.Step(15);
        Assert.Equal("level_1", Application.loadedLevelName);
        Assert.Equal(2, GameData.gameBeforeAds);
        level = Game.level;
        Engine.Step();
        Assert.Equal(6, level.player.transform.position.x);
        Assert.Equal(1, level.coins.childCount);
        Assert.Equal("Coin1", level.coins.GetChild(0).name);
        Assert.Equal(1, RunTimeData.starFound);
        Assert.False(RunTimeData.isNoFatality);
    }

    [Fact]
    public void WinScoresSavesUnlocksAndShowsTheStarsButTheCoinStarIsNotCarriedToTheNextLevel()
    {
        string dir = Game.Fresh();
        GameData.LoadData();
        Level level = Game.Play(1);
        TakeCoin(level, 0);
        GameObject finish = Game.Make("FinishSign", null, "Untagged", typeof(BoxCollider2D));
        Game.Touch(level.player, finish.transform);

        SaveData saved = SaveData.Load(Path.Combine(dir, "world_one.uml"));
        ScoreData score;
        int unlocked;
        Assert.True(saved.TryGetValue("level_1", out score));
        Assert.Equal(3, score.totalStar);
        Assert.True(saved.TryGetValue("unlocked_level", out unlocked));
        Assert.Equal(2, unlocked);
        Assert.False(level.win.enabled);
        Engine.Step(50);
        Assert.True(level.win.enabled);
        for (int star = 1; star <= 3; star++)
            Assert.Equal(1, level.win.transform.GetChild(star).GetComponent<Image>().color.a);

        RunTimeData.ResetRunTimeData();
        level = Game.Play(2, 2);
        Game.Touch(level.player, Game.Make("FinishSign", null, "Untagged", typeof(BoxCollider2D)).transform);
        Assert.False(GameData.GetScoreData(2).isCollectAllCoin);
        Assert.Equal(3, GameData.GetUnlockedLevel());
    }

    [Fact]
    public void WinMenuOpensTheNextLevelOrTheMainMenuAfterTheLastAndCountsTowardAnAd()
    {
        Game.Fresh();
        GameData.LoadData();
        Engine.AddScene("main_menu", () => { });
        Game.AddLevel("level_4");
        Game.Play(3);
        UIWinBehaviour win = Game.Make("Next", null, "Untagged", typeof(UIWinBehaviour)).GetComponent<UIWinBehaviour>();
        win.OnClickButtonNextLevel();
        Engine.Step(3);
        Assert.Equal("level_4", Application.loadedLevelName);
        Assert.Equal(4, RunTimeData.currentLevel);
        Assert.Equal(2, GameData.gameBeforeAds);

        RunTimeData.currentLevel = 10;
        win.OnClickButtonNextLevel();
        Engine.Step(3);
        Assert.Equal("main_menu", Application.loadedLevelName);
        Game.Play(5);
        win.OnClickButtonMainMenu();
        Engine.Step(3);
        Assert.Equal("main_menu", Application.loadedLevelName);
        Assert.False(Game.Music().isPlaying);
        Assert.Equal(3, GameData.gameBeforeAds);
    }

    [Fact]
    public void ControlsRunCappedJumpPushDownAndLand()
    {
        Game.Fresh();
        GameData.LoadData();
        Level level = Game.Play(1);
        PlayerController player = level.player;
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();

        player.rightPointerDown();
        Engine.Step(30);
        Assert.True(player.GetComponent<Animator>().enabled);
        Assert.Equal(5, body.velocity.x, 3);
        Assert.False(level.camera.isLeftDirection);
        player.rightPointerUp();
        Assert.Equal(0, body.velocity.x);
        Assert.False(player.GetComponent<Animator>().enabled);
        player.leftPointerDown();
        Assert.True(level.camera.isLeftDirection);
        Assert.Equal(180, player.transform.rotation.y);
        Engine.Step(30);
        Assert.Equal(-5, body.velocity.x, 3);
        player.leftPointerUp();

        player.upTouchDown();
        Assert.False(player.isLanded);
        Assert.Equal(8, body.velocity.y, 3);
        Assert.True(player.GetComponents<AudioSource>()[0].isPlaying);
        player.DownPointerDown();
        Assert.Equal(0, body.velocity.y, 3);
        Game.Hit(player, Game.Make("Ground", null, "tile_top", typeof(BoxCollider2D)).transform, new Vector2(0, 0.5f));
        Assert.True(player.isLanded);

        player.upTouchDown();
        GameObject crate = Game.Make("Crate", null, "crate_1", typeof(BoxCollider2D));
        Game.Hit(player, crate.transform, new Vector2(0.6f, 0.5f));
        Assert.False(player.isLanded);
        Game.Hit(player, crate.transform, new Vector2(0, 0.5f));
        Assert.True(player.isLanded);
        player.upTouchDown();
        GameObject platform = Game.Make("Platform", null, "platform", typeof(BoxCollider2D));
        Game.Hit(player, platform.transform, new Vector2(0.6f, 0.5f));
        Assert.False(player.isLanded);
        Game.Hit(player, platform.transform, new Vector2(0, 0.5f), "OnCollisionStay2D");
        Assert.True(player.isLanded);
        player.upTouchDown();
        Game.Hit(player, Game.Make("Car", null, "vehicle", typeof(BoxCollider2D), typeof(Rigidbody2D)).transform, new Vector2(0, 0));
        Assert.True(player.isLanded);
    }

    [Fact]
    public void LadderClimbsWithoutGravityAndLeavingItGivesGravityBack()
    {
        Game.Fresh();
        GameData.LoadData();
        PlayerController player = Game.Play(1).player;
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        body.gravityScale = 1;
        GameObject ladder = Game.Make("Ladder", null, "ladder", typeof(BoxCollider2D));
        Game.Touch(player, ladder.transform);
        player.upTouchDown();
        Assert.Equal(0, body.gravityScale);
        Engine.Step(10);
        Assert.True(body.velocity.y > 0);
        float y = player.transform.position.y;
        Assert.True(y > 1);
        player.upTouchUp();
        Engine.Step(10);
        Assert.Equal(y, player.transform.position.y, 2);
        player.DownPointerDown();
        Engine.Step(10);
        Assert.True(player.transform.position.y < y);
        Game.Touch(player, ladder.transform, "OnTriggerExit2D");
        Assert.Equal(2, body.gravityScale);
    }

    [Fact]
    public void CoinsTouchedByThePlayerFlyToTheCollectorAndAreCounted()
    {
        Game.Fresh();
        GameData.LoadData();
        Level level = Game.Play(1, 2);
        GameObject text = Game.Make("CoinText", null, "Untagged", typeof(Text), typeof(TextCoinBehaviour));
        Engine.Step();
        Assert.Equal("0 / 2", text.GetComponent<Text>().text);
        Transform first = level.coins.GetChild(0), second = level.coins.GetChild(1);

        Game.Touch(level.collector, second);
        Engine.Step();
        Assert.Equal(2, level.coins.childCount);
        Game.Touch(second, level.player);
        Engine.Step(20);
        Assert.Equal(level.collector.transform.position.x, second.position.x);
        Game.Touch(level.collector, second);
        Engine.Step();
        Assert.Equal(1, level.coins.childCount);
        Assert.Same(first, level.coins.GetChild(0));
        Assert.Equal("1 / 2", level.collector.textCoin.text);
        Assert.Equal(1, RunTimeData.starFoundIndex[0]);
        Engine.Step(10);
        Assert.InRange(level.collector.imageBar.fillAmount, 0.005f, 0.5f);
    }

    [Fact]
    public void PauseStopsTimeAndTheMenuResumesRestartsOrExits()
    {
        Game.Fresh();
        GameData.LoadData();
        Engine.AddScene("main_menu", () => { });
        Level level = Game.Play(2);
        ButtonPauseBehaviour pause = null;
        UIPauseBehaviour menu = null;
        System.Action pauseMenu = () =>
        {
            GameObject pauseCanvas = Game.Make("CanvasPause", null, "Untagged", typeof(Canvas), typeof(GraphicRaycaster));
            pauseCanvas.GetComponent<Canvas>().enabled = false;
            pause = Game.Make("Pause", Game.level.controls.transform, "Untagged", typeof(Image), typeof(ButtonPauseBehaviour)).GetComponent<ButtonPauseBehaviour>();
            pause.canvasPauseMenu = pauseCanvas;
            menu = Game.Make("Resume", pauseCanvas.transform, "Untagged", typeof(UIPauseBehaviour)).GetComponent<UIPauseBehaviour>();
            menu.canvasController = Game.level.controls;
        };
        pauseMenu();
        GameObject pauseCanvas = pause.canvasPauseMenu;

        level.player.rightPointerDown();
        pause.OnClick();
        Engine.Step(10);
        Assert.Equal(0, level.player.transform.position.x);
        Assert.True(pauseCanvas.GetComponent<Canvas>().enabled);
        Assert.False(level.controls.GetComponent<GraphicRaycaster>().enabled);
        Assert.Equal(0.3f, level.controls.GetComponent<CanvasGroup>().alpha);
        menu.OnClickButtonResume();
        Engine.Step(10);
        Assert.True(level.player.transform.position.x > 0);
        Assert.False(pauseCanvas.GetComponent<Canvas>().enabled);
        Assert.True(level.controls.GetComponent<GraphicRaycaster>().enabled);
        Assert.Equal(1, level.controls.GetComponent<CanvasGroup>().alpha);

        pause.OnClick();
        menu.OnClickButtonRestart();
        Engine.Step(3);
        Assert.Equal(1, Time.timeScale);
        Assert.True(RunTimeData.isResumeGame);
        Assert.NotSame(level, Game.level);
        pauseMenu();
        pause.OnClick();
        menu.OnClickButtonExit();
        Engine.Step(3);
        Assert.Equal("main_menu", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Game.Music().isPlaying);
    }
}
