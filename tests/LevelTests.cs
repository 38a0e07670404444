/*
 * Tests that play whole levels through the Game and Engine harness. Each test resets with
 * Game.Fresh and usually calls GameData.LoadData, then builds a level with Game.Play, whose Level
 * result exposes the player, camera, coin parent, collector, controls and win panel. It then fakes
 * contacts with Game.Touch or Game.Hit, advances frames with Engine.Step, and asserts on
 * components, the save file and the static RunTimeData and GameData values. Because those statics
 * outlive a scene load, a test re-reads Game.level after any reload.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// A pickup needs two contacts in order. The player touching the coin sends it flying, ten
    /// frames let it travel, and the collector touching it counts it. The final step lets the
    /// counter text refresh, so callers can assert "1 / 2" right away.
    /// </summary>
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
        // The second argument is the coin count, as the "1 / 2" text shows, so one coin stays in
        // the level.
        Level level = Game.Play(1, 2);
        TakeCoin(level, 0);
        Assert.Equal("1 / 2", level.collector.textCoin.text);
        // The checkpoint sits at x 6, and the later assert that the player reappears at 6 depends
        // on it.
        GameObject checkpoint = Game.Make("CheckPoint", null, "Untagged", typeof(BoxCollider2D), typeof(CheckPointListener));
        checkpoint.transform.position = new Vector3(6, 1, 0);
        Game.Touch(checkpoint.transform, level.player);

        // The player is moved past the checkpoint and the camera gets 100 frames to settle on (8,
        // 1), so the hold after death can be measured against that spot.
        level.player.transform.position = new Vector3(8, 1, -1);
        Engine.Step(100);
        GameObject spikes = Game.Make("Spikes", null, "spikes", typeof(BoxCollider2D));
        // Hitting anything tagged spikes kills the player. The sprite swaps to spriteDead, the
        // controls stop taking clicks and fade to 0.1 alpha, and the run loses its no-fatality
        // flag.
        Game.Hit(level.player, spikes.transform, new Vector2(8, 1));
        Assert.Same(level.player.spriteDead, level.player.GetComponent<SpriteRenderer>().sprite);
        Assert.False(level.controls.GetComponent<GraphicRaycaster>().enabled);
        Assert.Equal(0.1f, level.controls.GetComponent<CanvasGroup>().alpha);
        Assert.False(RunTimeData.isNoFatality);

        // Ninety frames after death the camera has not moved, so the camera holds on the death
        // spot rather than following a falling body.
        Engine.Step(90);
        Assert.Equal(8, level.camera.transform.position.x, 1);
        Assert.Equal(1, level.camera.transform.position.y, 1);

        // Fifteen more frames (105 after the hit) reload level_1. The ad counter reads 2, the same
        // value as after one level change in the win-menu test.
        Engine.Step(15);
        Assert.Equal("level_1", Application.loadedLevelName);
        Assert.Equal(2, GameData.gameBeforeAds);
        // The reload builds a new Level, so the old reference would point at the discarded scene.
        level = Game.level;
        Engine.Step();
        Assert.Equal(6, level.player.transform.position.x);
        // The coin taken before death stays taken: only Coin1 is rebuilt, starFound keeps its 1,
        // and the fatality flag stays cleared across the reload.
        Assert.Equal(1, level.coins.childCount);
        Assert.Equal("Coin1", level.coins.GetChild(0).name);
        Assert.Equal(1, RunTimeData.starFound);
        Assert.False(RunTimeData.isNoFatality);
    }

    [Fact]
    public void WinScoresSavesUnlocksAndShowsTheStarsButTheCoinStarIsNotCarriedToTheNextLevel()
    {
        // Fresh returns the folder the save file is written to, so the test can read world_one.uml
        // straight from disk.
        string dir = Game.Fresh();
        GameData.LoadData();
        Level level = Game.Play(1);
        TakeCoin(level, 0);
        GameObject finish = Game.Make("FinishSign", null, "Untagged", typeof(BoxCollider2D));
        // The finish sign saves on contact with no frame step: level_1 gets 3 stars and
        // unlocked_level becomes 2.
        Game.Touch(level.player, finish.transform);

        SaveData saved = SaveData.Load(Path.Combine(dir, "world_one.uml"));
        ScoreData score;
        int unlocked;
        Assert.True(saved.TryGetValue("level_1", out score));
        Assert.Equal(3, score.totalStar);
        Assert.True(saved.TryGetValue("unlocked_level", out unlocked));
        Assert.Equal(2, unlocked);
        // The win panel stays disabled until 50 frames pass. Then children 1 to 3 of its
        // transform, the star images, are all fully opaque.
        Assert.False(level.win.enabled);
        Engine.Step(50);
        Assert.True(level.win.enabled);
        for (int star = 1; star <= 3; star++)
            Assert.Equal(1, level.win.transform.GetChild(star).GetComponent<Image>().color.a);

        // Clearing the run data before level 2 is what keeps the coin star from level 1 from
        // counting there. With two coins and none taken, isCollectAllCoin stays false, while the
        // unlock still advances to 3.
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
        // Registering main_menu with an empty builder lets the menu buttons load it. Adding
        // level_4 gives the Next button a scene to open from level 3.
        Engine.AddScene("main_menu", () => { });
        Game.AddLevel("level_4");
        Game.Play(3);
        // The win handler runs from a bare object and only its button methods are used. Three
        // steps give the scene load time to finish.
        UIWinBehaviour win = Game.Make("Next", null, "Untagged", typeof(UIWinBehaviour)).GetComponent<UIWinBehaviour>();
        win.OnClickButtonNextLevel();
        Engine.Step(3);
        Assert.Equal("level_4", Application.loadedLevelName);
        Assert.Equal(4, RunTimeData.currentLevel);
        Assert.Equal(2, GameData.gameBeforeAds);

        // With currentLevel set to 10, Next loads main_menu instead of a level.
        RunTimeData.currentLevel = 10;
        win.OnClickButtonNextLevel();
        Engine.Step(3);
        Assert.Equal("main_menu", Application.loadedLevelName);
        Game.Play(5);
        // The main menu button stops the music. Across these menu loads the ad counter climbs from
        // 2 to 3.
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

        // After 30 frames of holding right, the animator is on, x speed is 5 and the camera faces
        // right. Releasing zeroes x speed at once rather than easing.
        player.rightPointerDown();
        Engine.Step(30);
        Assert.True(player.GetComponent<Animator>().enabled);
        Assert.Equal(5, body.velocity.x, 3);
        Assert.False(level.camera.isLeftDirection);
        player.rightPointerUp();
        Assert.Equal(0, body.velocity.x);
        Assert.False(player.GetComponent<Animator>().enabled);
        // Pressing left flips the camera direction at once. A quaternion y of 1 is a 180 degree
        // turn about the y axis, which mirrors the sprite.
        player.leftPointerDown();
        Assert.True(level.camera.isLeftDirection);
        Assert.Equal(1, player.transform.rotation.y, 3);
        Engine.Step(30);
        Assert.Equal(-5, body.velocity.x, 3);
        player.leftPointerUp();

        // A jump clears isLanded, sets y speed to 8 and plays the first AudioSource. Horizontal
        // input still gives 5 in the air.
        player.upTouchDown();
        Assert.False(player.isLanded);
        Assert.Equal(8, body.velocity.y, 3);
        Assert.True(player.GetComponents<AudioSource>()[0].isPlaying);
        player.rightPointerDown();
        Engine.Step(12);
        Assert.Equal(5, body.velocity.x, 3);
        player.rightPointerUp();
        // Pressing down mid-air cancels the upward speed instead of adding a downward push.
        player.DownPointerDown();
        Assert.Equal(0, body.velocity.y, 3);
        // A tile_top contact at y 0.5 relative to the player counts as landing.
        Game.Hit(player, Game.Make("Ground", null, "tile_top", typeof(BoxCollider2D)).transform, new Vector2(0, 0.5f));
        Assert.True(player.isLanded);

        player.upTouchDown();
        GameObject crate = Game.Make("Crate", null, "crate_1", typeof(BoxCollider2D));
        // For crates and platforms, a contact 0.6 to the side does not land but one straight below
        // does. Platforms also land through OnCollisionStay2D, not only on enter.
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
        // A vehicle contact lands even at (0, 0). The car's x speed of 2 then adds to the run
        // speed: 5 + 2 = 7.
        Rigidbody2D car = Game.Make("Car", null, "vehicle", typeof(BoxCollider2D), typeof(Rigidbody2D)).GetComponent<Rigidbody2D>();
        Game.Hit(player, car, new Vector2(0, 0));
        Assert.True(player.isLanded);
        car.velocity = new Vector2(2, 0);
        player.rightPointerDown();
        Engine.Step(30);
        Assert.Equal(7, body.velocity.x, 3);
    }

    [Fact]
    public void LadderClimbsWithoutGravityAndLeavingItGivesGravityBack()
    {
        Game.Fresh();
        GameData.LoadData();
        PlayerController player = Game.Play(1).player;
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        // Gravity is set to 1 first so the test can tell that the climb overwrites it with 0.
        body.gravityScale = 1;
        GameObject ladder = Game.Make("Ladder", null, "ladder", typeof(BoxCollider2D));
        Game.Touch(player, ladder.transform);
        player.upTouchDown();
        Assert.Equal(0, body.gravityScale);
        Engine.Step(10);
        Assert.True(body.velocity.y > 0);
        // Pressing right while climbing leaves the climb speed at 5 instead of turning it into a
        // run.
        player.rightPointerDown();
        Engine.Step(20);
        Assert.Equal(5, body.velocity.y, 3);
        player.rightPointerUp();
        float y = player.transform.position.y;
        Assert.True(y > 1);
        // Releasing up holds the player in place within 0.01, because with zero gravity nothing
        // pulls the body down.
        player.upTouchUp();
        Engine.Step(10);
        Assert.Equal(y, player.transform.position.y, 2);
        player.DownPointerDown();
        Engine.Step(10);
        Assert.True(player.transform.position.y < y);
        // Leaving the ladder sets gravity to 2, not back to the 1 set above.
        Game.Touch(player, ladder.transform, "OnTriggerExit2D");
        Assert.Equal(2, body.gravityScale);
    }

    [Fact]
    public void CoinsTouchedByThePlayerFlyToTheCollectorAndAreCounted()
    {
        Game.Fresh();
        GameData.LoadData();
        Level level = Game.Play(1, 2);
        // The coin text fills itself in after one frame from the level's coin total.
        GameObject text = Game.Make("CoinText", null, "Untagged", typeof(Text), typeof(TextCoinBehaviour));
        Engine.Step();
        Assert.Equal("0 / 2", text.GetComponent<Text>().text);
        Transform first = level.coins.GetChild(0), second = level.coins.GetChild(1);

        // A collector touch on a coin the player has not touched does nothing, so both coins
        // remain.
        Game.Touch(level.collector, second);
        Engine.Step();
        Assert.Equal(2, level.coins.childCount);
        Game.Touch(second, level.player);
        // Within 20 frames the touched coin reaches the collector's x position.
        Engine.Step(20);
        Assert.Equal(level.collector.transform.position.x, second.position.x);
        Game.Touch(level.collector, second);
        Engine.Step();
        Assert.Equal(1, level.coins.childCount);
        // Only the touched coin is removed, so the untouched first coin is still child 0.
        Assert.Same(first, level.coins.GetChild(0));
        Assert.Equal("1 / 2", level.collector.textCoin.text);
        Assert.Equal(1, RunTimeData.starFoundIndex[0]);
        Engine.Step(10);
        // The bar fills over time. After ten frames it lies between 0.005 and 0.5, and 0.5 is the
        // share of one coin out of two.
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
        // The pause UI is built as a closure because it hangs off Game.level.controls. After a
        // restart creates a new level, it must be built again.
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

        // Right is held before pausing, so x staying at 0 over ten frames shows that the pause
        // stops time, not just input.
        level.player.rightPointerDown();
        pause.OnClick();
        Engine.Step(10);
        Assert.Equal(0, level.player.transform.position.x);
        Assert.True(pauseCanvas.GetComponent<Canvas>().enabled);
        Assert.False(level.controls.GetComponent<GraphicRaycaster>().enabled);
        // Pausing dims the controls to 0.3, unlike the 0.1 used on death. Resume restores full
        // alpha and clicks.
        Assert.Equal(0.3f, level.controls.GetComponent<CanvasGroup>().alpha);
        menu.OnClickButtonResume();
        Engine.Step(10);
        Assert.True(level.player.transform.position.x > 0);
        Assert.False(pauseCanvas.GetComponent<Canvas>().enabled);
        Assert.True(level.controls.GetComponent<GraphicRaycaster>().enabled);
        Assert.Equal(1, level.controls.GetComponent<CanvasGroup>().alpha);

        pause.OnClick();
        // Restarting from the paused state puts timeScale back to 1, sets isResumeGame and
        // produces a new Level.
        menu.OnClickButtonRestart();
        Engine.Step(3);
        Assert.Equal(1, Time.timeScale);
        Assert.True(RunTimeData.isResumeGame);
        Assert.NotSame(level, Game.level);
        pauseMenu();
        pause.OnClick();
        // Exiting from pause also restores timeScale and stops the music.
        menu.OnClickButtonExit();
        Engine.Step(3);
        Assert.Equal("main_menu", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Game.Music().isPlaying);
    }
}

public class CameraAndSoundTests
{
    [Fact]
    public void CameraFollowsAheadWithinItsClampsAndLockedAreas()
    {
        Game.Fresh();
        GameData.LoadData();
        Level level = Game.Play(1);
        Transform camera = level.camera.transform, player = level.player.transform;
        // These limits matter only inside a locked area. Outside one, the y values asserted below
        // ignore them.
        level.camera.y_max = new[] { 8f };
        level.camera.y_min = new[] { 7f };
        player.position = new Vector3(20, 1, -1);
        Engine.Step(100);
        // The camera leads the player: 1920/1080/4*6 is about 2.67, so x settles near 22.67 for a
        // player at 20.
        Assert.Equal(20 + 1920f / 1080 / 4 * 6, camera.position.x, 1);
        Assert.Equal(6, camera.position.y, 1);
        player.position = new Vector3(200, 20, -1);
        Engine.Step(100);
        // X is capped at 100 for a player at 200, while y follows to 20. Both backgrounds sit 1.4
        // below the camera y.
        Assert.Equal(100, camera.position.x, 1);
        Assert.Equal(20, camera.position.y, 1);
        Assert.Equal(20 - 1.4f, level.camera.background1.position.y, 1);
        Assert.Equal(level.camera.background1.position.y, level.camera.background2.position.y);

        // Inside the area the camera y settles at 8, the y_max value, even though the player is at
        // 20.
        GameObject area = new GameObject("CameraLockedArea1");
        Game.Touch(level.player, area.AddComponent<BoxCollider2D>());
        Engine.Step(100);
        Assert.Equal(8, camera.position.y, 1);
        Game.Touch(level.player, area.transform, "OnTriggerExit2D");
        // After leaving the area and facing left with the player at -10, x clamps to 0 and y
        // returns to 20.
        level.player.leftPointerDown();
        player.position = new Vector3(-10, 20, -1);
        Engine.Step(100);
        Assert.Equal(20, camera.position.y, 1);
        Assert.Equal(0, camera.position.x, 1);
    }

    [Fact]
    public void BackgroundsScrollersAndFollowersTrackTheirTargetsAndPinchZooms()
    {
        Game.Fresh();
        BackgroundBehaviour background = null;
        BackgroundScroller scroller = null;
        GroundScroller ground = null;
        FollowBehaviour follower = null;
        Transform camera = null;
        Game.Scene("level_1", () =>
        {
            camera = Game.Put<PinchZoom>(0, 0, "MainCamera", typeof(Camera)).transform;
            background = Game.Put<BackgroundBehaviour>(0, 0);
            background.cameraTransform = camera;
            background.speed = 0.5f;
            scroller = Game.Put<BackgroundScroller>(19.95f, 0);
            scroller.speed = 5;
            scroller.startPos = 20;
            scroller.endPos = -20;
            ground = Game.Put<GroundScroller>(-23.6f, 0);
            follower = Game.Put<FollowBehaviour>(0, 0);
            follower.targetTransform = camera;
            follower.x_distance = 1;
            follower.y_distance = 2;
        });
        camera.position = new Vector3(2, 3, 0);
        // Two touches moving apart by 2 each form a pinch, and one step sets the orthographic size
        // to 3.
        Input.touches = new[] { new Touch { deltaPosition = new Vector2(-2, 0) }, new Touch { position = new Vector2(100, 0), deltaPosition = new Vector2(2, 0) } };
        Engine.Step();
        // The background moves at half the camera x (2 × 0.5 = 1). The follower adds its offsets
        // (2 + 1, 3 + 2). The ground at -23.6 jumps to 23.5 in one step.
        Assert.Equal(1, background.transform.position.x);
        Assert.Equal(new Vector3(3, 5, 0).ToString(), follower.transform.position.ToString());
        Assert.Equal(23.5f, ground.transform.position.x);
        Assert.Equal(3, camera.GetComponent<Camera>().orthographicSize);
        Engine.Step(400);
        // After 400 more frames the scroller, which runs between startPos 20 and endPos -20 at
        // speed 5, is expected between 19.7 and 19.8.
        Assert.InRange(scroller.transform.position.x, 19.7f, 19.8f);
    }

    [Fact]
    public void MusicSwitchesBetweenMenusAndLevelsAndSoundsPlayOnlyWithSoundOn()
    {
        Game.Fresh();
        GameData.LoadData();
        // Volume is 1 before a level starts. Entering a level swaps the clip and drops the volume
        // to 0.3, and the main menu music restores 1.
        Assert.Equal(1, Game.Music().volume);
        PlayerController player = Game.Play(1).player;
        Assert.Equal("winterland_1344997854", Game.Music().clip.name);
        Assert.Equal(0.3f, Game.Music().volume);
        Assert.True(Game.Music().isPlaying);
        AudioSource jingle = Game.Put<AudioBehavior>(0, 0, "Untagged", typeof(AudioSource)).GetComponent<AudioSource>();
        Engine.Step();
        Assert.True(jingle.isPlaying);
        GameData.PlayMainMenuMusic();
        Assert.Equal("Groddle_Forest_Theme", Game.Music().clip.name);
        Assert.Equal(1, Game.Music().volume);

        // With sound effects off, a new AudioBehavior stays silent and the jump sound no longer
        // plays.
        GameData.SetPlaySoundEffect(false);
        jingle = Game.Put<AudioBehavior>(0, 0, "Untagged", typeof(AudioSource)).GetComponent<AudioSource>();
        Engine.Step();
        Assert.False(jingle.isPlaying);
        player.upTouchDown();
        Assert.False(player.GetComponents<AudioSource>()[0].isPlaying);
    }
}
