/*
 * Drives the menu behaviours through a scripted engine. Each test resets the game with Game.Fresh
 * and registers the scenes it may reach. It then builds the scene under test, calls the button
 * handlers directly, and checks three things: the sprite shown, the scene loaded after stepping
 * frames, and the saved or runtime data. The button helper creates the Image, Button and Text
 * child before the behaviour is added, so those parts already exist when it starts. LayoutTests
 * adds each layout behaviour to a fully equipped object and checks the size and anchored position
 * it ends with.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>Registers empty scenes under these names.</summary>
    static void Scenes(params string[] names)
    {
        // Each name gets an empty builder, so a test can check which scene loads without that
        // scene creating anything.
        foreach (string name in names)
            Engine.AddScene(name, () => { });
    }

    /// <summary>Runs the frames that pass through "loading" and gives the scene opened.</summary>
    static string Opened()
    {
        // The play test shows the target scene two steps after the request (one step to loading,
        // one more to the target); three steps leave one spare frame.
        Engine.Step(3);
        return Application.loadedLevelName;
    }

    /// <summary>Captures what the run prints.</summary>
    static System.IO.StringWriter Printed()
    {
        System.IO.StringWriter output = new System.IO.StringWriter();
        // SetOut swaps the process-wide Console.Out, so everything printed afterwards goes to this
        // writer until SetOut is called again.
        System.Console.SetOut(output);
        return output;
    }

    static Sprite Slice(string sheet, int index)
    {
        // LoadAll returns every sprite in the sheet and the index picks one slice; an index past
        // the end throws.
        return Resources.LoadAll<Sprite>(sheet)[index];
    }

    /// <summary>A main-menu button: Image, Button, a Text child and the behaviour T.</summary>
    static T MenuButton<T>() where T : Component
    {
        // The object is named after the behaviour type and has no parent.
        GameObject button = Game.Make(typeof(T).Name, null, "Untagged", typeof(Image), typeof(Button));
        Game.Make("Text", button.transform, "Untagged", typeof(Text));
        // The behaviour is added last, through the generic AddComponent found by reflection and
        // closed over T; the cast through object turns the returned value into T.
        return (T)(object)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(typeof(T)).Invoke(button, null);
    }

    [Fact]
    public void PlayButtonOpensWorldSelectThroughTheLoadingScreenAndShowsItsPressedSlice()
    {
        Game.Fresh();
        Scenes("WorldSelect");
        Engine.AddScene("loading", () => Game.Make("Loading", null, "Untagged", typeof(Text), typeof(LoadingBehaviour)));
        ButtonPlayBehaviour play = null;
        // pressedIndex 1 makes the pressed look use slice 1 of button_rect, as the assertions
        // below check; slice 0 is the released look.
        Game.Scene("main_menu", () => { play = MenuButton<ButtonPlayBehaviour>(); play.pressedIndex = 1; });
        // A fresh game starts with only level 1 unlocked.
        Assert.Equal(1, GameData.GetUnlockedLevel());

        play.OnPointerDown();
        Assert.Same(Slice("UI/button_rect", 1), play.GetComponent<Image>().sprite);
        play.OnPointerUp();
        Assert.Same(Slice("UI/button_rect", 0), play.GetComponent<Image>().sprite);
        // One step after StartGame the loading scene, with its Text and LoadingBehaviour, is
        // current; one more step reaches WorldSelect.
        play.StartGame();
        Engine.Step();
        Assert.Equal("loading", Application.loadedLevelName);
        Engine.Step();
        Assert.Equal("WorldSelect", Application.loadedLevelName);
    }

    [Fact]
    public void SoundButtonFlipsTheSettingAcrossLaunchesAndTheMusic()
    {
        Game.Fresh();
        ButtonSoundBehaviour sound = null;
        // Each launch adds a LoadSavedData object beside the button, as SaveTests does on first
        // launch, and that is what starts the menu music checked below.
        Game.Scene("main_menu", () => { new GameObject("Loader").AddComponent<LoadSavedData>(); sound = MenuButton<ButtonSoundBehaviour>(); });
        Image image = sound.GetComponent<Image>();

        // Sound is on in a fresh save, so one click turns it off: the music stops, and
        // button_square shows slice 6 when released and slice 7 when pressed.
        sound.OnClick();
        Assert.False(Game.Music().isPlaying);
        Assert.Same(Slice("UI/button_square", 6), image.sprite);
        sound.OnPointerDown();
        Assert.Same(Slice("UI/button_square", 7), image.sprite);
        sound.OnPointerUp();
        Assert.Same(Slice("UI/button_square", 6), image.sprite);

        // Relaunch keeps the save on disk, so the off setting from the click comes back and the
        // music stays silent.
        Game.Relaunch();
        Game.Scene("main_menu", () => { new GameObject("Loader").AddComponent<LoadSavedData>(); sound = MenuButton<ButtonSoundBehaviour>(); });
        Assert.False(GameData.IsPlaySoundEffect());
        Assert.False(Game.Music().isPlaying);
        Assert.Same(Slice("UI/button_square", 6), sound.GetComponent<Image>().sprite);
        // A second click turns sound back on, restarts the music and switches to slices 8 and 9.
        sound.OnClick();
        Assert.True(Game.Music().isPlaying);
        Assert.Same(Slice("UI/button_square", 8), sound.GetComponent<Image>().sprite);
        sound.OnPointerDown();
        Assert.Same(Slice("UI/button_square", 9), sound.GetComponent<Image>().sprite);
    }

    [Fact]
    public void RateButtonOpensTheStorePage()
    {
        Game.Fresh();
        ButtonRateBehaviour rate = null;
        Game.Scene("main_menu", () => rate = MenuButton<ButtonRateBehaviour>());
        // Output is captured only after the scene is built, so anything printed while building is
        // left out.
        System.IO.StringWriter output = Printed();
        rate.OnClick();
        // Only the prefix is checked, so the app id that follows id= does not affect this test.
        Assert.Contains("OpenURL: market://details?id=", output.ToString());
        rate.OnPointerDown();
        Assert.Same(Slice("UI/button_square", 3), rate.GetComponent<Image>().sprite);
        rate.OnPointerUp();
        Assert.Same(Slice("UI/button_square", 2), rate.GetComponent<Image>().sprite);
    }

    [Fact]
    public void WorldSelectOpensTheLevelSelectOrGoesBackToTheMainMenu()
    {
        Game.Fresh();
        Game.AddLevel("level_1");
        Scenes("world_one_level_select", "main_menu");
        WorldButton world = null;
        ButtonBackWorldSelect back = null;
        Game.Scene("WorldSelect", () => { world = MenuButton<WorldButton>(); back = MenuButton<ButtonBackWorldSelect>(); });
        // Opened steps three frames, so each click's scene change has finished before the scene
        // name is read.
        world.OnClick();
        Assert.Equal("world_one_level_select", Opened());
        back.OnClick();
        Assert.Equal("main_menu", Opened());
    }

    [Fact]
    public void LevelSelectShowsStarsAndUnlockedLevelsAndOpensOnlyThose()
    {
        Game.Fresh();
        GameData.LoadData();
        // level_1 has two of its three flags set, so its button should show two stars; level 2 has
        // no score and shows none.
        GameData.savedDataWorld1["level_1"] = new ScoreData(true, false, true);
        // Unlocking up to 2 leaves level 3 locked.
        GameData.SetUnlockedLevel(2);
        Scenes("WorldSelect");
        LevelButton[] buttons = new LevelButton[3];
        BackgroundLevelSelect background = null;
        Game.Scene("world_one_level_select", () =>
        {
            for (int i = 0; i < 3; i++)
            {
                buttons[i] = MenuButton<LevelButton>();
                buttons[i].buttonLevel = i + 1;
                buttons[i].isButton = true;
                // Every button starts half grey, so the test can see which ones get brightened.
                buttons[i].GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
            }
            background = Game.Make("Background", null, "Untagged", typeof(BackgroundLevelSelect)).GetComponent<BackgroundLevelSelect>();
            background.scrollRect = Game.Make("Scroll", null, "Untagged", typeof(ScrollRect)).GetComponent<ScrollRect>();
            // maxDistanceX scales the scroll position into a background offset: at position 0.5
            // the background sits at -0.5 × 10 = -5.
            background.maxDistanceX = 10;
        });
        // One step runs the setup that adds the star children and recolours the buttons.
        Engine.Step();
        Assert.Equal(2, buttons[0].GetComponentsInChildren<StarRotation>().Length);
        RectTransform star = buttons[0].GetComponentInChildren<StarRotation>().GetComponent<RectTransform>();
        // The start position is kept as text so it can be compared for a visible change after ten
        // more steps.
        string orbitStart = star.anchoredPosition.ToString();
        Engine.Step(10);
        Assert.NotEqual(orbitStart, star.anchoredPosition.ToString());
        // Wherever the star has moved, it stays on a circle of radius Screen.height / 10, checked
        // to three decimals.
        Assert.Equal(Screen.height / 10.0f, star.anchoredPosition.magnitude, 3);
        Assert.Empty(buttons[1].GetComponentsInChildren<StarRotation>());
        // Red channels 1, 1, 0.5 mean the two unlocked buttons became full colour while the locked
        // third kept its grey.
        Assert.Equal(new[] { 1f, 1f, 0.5f }, System.Array.ConvertAll(buttons, b => b.GetComponent<Image>().color.r));
        background.scrollRect.horizontalNormalizedPosition = 0.5f;
        Engine.Step();
        Assert.Equal(-5, background.transform.position.x);

        // Level 3 is locked, so three steps later the level select scene is still current.
        buttons[2].LoadLevel();
        Engine.Step(3);
        Assert.Equal("world_one_level_select", Application.loadedLevelName);
        // Registering level_2 just before loading it lets the second button open it; the load also
        // sets RunTimeData.currentLevel to 2.
        Game.AddLevel("level_2");
        buttons[1].LoadLevel();
        Assert.Equal("level_2", Opened());
        Assert.Equal(2, RunTimeData.currentLevel);

        // A standalone back button, made outside any scene, returns from level select to
        // WorldSelect.
        BackButtonBehaviour back = Game.Make("Back", null, "Untagged", typeof(BackButtonBehaviour)).GetComponent<BackButtonBehaviour>();
        back.OnClick();
        Assert.Equal("WorldSelect", Opened());
    }

    [Fact]
    public void UIManagerOpensScenesByBuildIndex()
    {
        Game.Fresh();
        Scenes("splash", "main_menu");
        UIManagerScript manager = null;
        // splash and main_menu are registered before the title scene, so their registration order
        // fixes what the index-based StartGame and Home reach.
        Game.Scene("title", () => manager = new GameObject("UI").AddComponent<UIManagerScript>());
        manager.StartGame();
        Engine.Step();
        Assert.Equal("main_menu", Application.loadedLevelName);
        manager.Home();
        Engine.Step();
        Assert.Equal("splash", Application.loadedLevelName);
    }

    [Fact]
    public void EveryThirdAdCallShowsALoadedInterstitial()
    {
        Game.Fresh();
        GameData.LoadData();
        System.IO.StringWriter output = Printed();
        // The first two calls only count; the third shows the ad and leaves gameBeforeAds at 3.
        GameData.ShowInterstitialAd();
        GameData.ShowInterstitialAd();
        Assert.DoesNotContain("Interstitial ad shown", output.ToString());
        GameData.ShowInterstitialAd();
        Assert.Contains("Interstitial ad shown", output.ToString());
        Assert.Equal(3, GameData.gameBeforeAds);
    }

    [Fact]
    public void LoseMenuReplaysTheLevelOrOpensTheMainMenuOrTheLevelSelect()
    {
        Game.Fresh();
        GameData.LoadData();
        Scenes("main_menu", "world_one_level_select");
        // Game.Play(4) sets level 4 running, and the lose menu uses that to know which level to
        // replay.
        Game.Play(4);
        UILoseBehaviour lose = Game.Make("LoseMenu", null, "Untagged", typeof(UILoseBehaviour)).GetComponent<UILoseBehaviour>();

        lose.OnClickButtonResume();
        Assert.Equal("level_4", Opened());
        Assert.True(RunTimeData.isResumeGame);
        lose.OnClickButtonLevelSelect();
        Assert.Equal("world_one_level_select", Opened());
        // Level 4 is started again because the level select click left it; the main menu click
        // then resets currentLevel to 0.
        Game.Play(4);
        lose.OnClickButtonMainMenu();
        Assert.Equal("main_menu", Opened());
        Assert.Equal(0, RunTimeData.currentLevel);
    }
}

/// <summary>
/// Each row names a layout behaviour and gives the width, height and anchored x and y it must end
/// with.
/// </summary>
public class LayoutTests
{
    [Theory]
    [InlineData(typeof(BackButtonBehaviour), 194.4f, 108, 116.64f, -64.8f)]
    [InlineData(typeof(ButtonBackWorldSelect), 194.4f, 108, 116.64f, -64.8f)]
    [InlineData(typeof(BarCoinBehaviour), 360, 90, -189, -54)]
    [InlineData(typeof(ButtonDownBehaviour), 216, 216, 614.4f, -410.4f)]
    [InlineData(typeof(ButtonHomeBehaviour), 216, 216, -830.4f, 410.4f)]
    [InlineData(typeof(ButtonLeftBehaviour), 216, 216, -852, -410.4f)]
    [InlineData(typeof(ButtonRightBehaviour), 216, 216, -614.4f, -410.4f)]
    [InlineData(typeof(ButtonUpBehavior), 216, 216, 852, -410.4f)]
    [InlineData(typeof(ButtonPauseBehaviour), 100, 100, 55, -55)]
    [InlineData(typeof(ButtonPlayBehaviour), 648, 216, 0, 324)]
    [InlineData(typeof(ButtonRateBehaviour), 216, 216, 129.6f, 129.6f)]
    [InlineData(typeof(ButtonSoundBehaviour), 216, 216, -129.6f, 129.6f)]
    [InlineData(typeof(CoinImageBehavior), 18, 18, -10.8f, 0)]
    [InlineData(typeof(HelpBehaviour), 648, 324, 0, 108)]
    [InlineData(typeof(LabelDistanceBehaviour), 0, 0, 960, 0)]
    [InlineData(typeof(LevelButton), 216, 216, 0, 0)]
    [InlineData(typeof(LoadingBehaviour), 1920, 270, 0, 0)]
    [InlineData(typeof(PanelScrollBehaviour), 6480, 1080, 3240, 0)]
    [InlineData(typeof(ScrollViewBehaviour), 1920, 1080, 0, 0)]
    [InlineData(typeof(TitleBehaviour), 1920, 216, 0, 324)]
    [InlineData(typeof(UILoseBehaviour), 1036.8f, 864, 0, 0)]
    [InlineData(typeof(UIPauseBehaviour), 1036.8f, 864, 0, 0)]
    [InlineData(typeof(UIWinBehaviour), 1260, 900, 0, 0)]
    [InlineData(typeof(WorldButton), 864, 648, 0, 0)]
    public void LayoutSizesAndPlacesItsElementFromTheScreen(System.Type script, float width, float height, float x, float y)
    {
        Game.Fresh();
        // The element is built at dpi 320, and dpi drops to 160 before the checks, so the checks
        // also show the values do not follow a dpi change made after the scene was built.
        Screen.dpi = 320;
        RectTransform element = null;
        Game.Scene("main_menu", () =>
        {
            // The same fully equipped object, with two Text children, serves every row.
            GameObject go = Game.Make(script.Name, null, "Untagged", typeof(Image), typeof(Text), typeof(Outline), typeof(Shadow), typeof(Button));
            for (int i = 0; i < 2; i++)
                Game.Make("Child", go.transform, "Untagged", typeof(Text));
            object layout = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(go, null);
            // Only types that declare a public size, width or height field get one set, size to
            // 0.2 and the others to 2; the ?. skips fields a type lacks. These are set after
            // AddComponent.
            foreach (string field in new[] { "size", "width", "height" })
                script.GetField(field)?.SetValue(layout, field == "size" ? 0.2f : 2f);
            element = (RectTransform)go.transform;
        });
        Screen.dpi = 160;
        // A precision of 1 compares to one decimal place.
        Assert.Equal(width, element.sizeDelta.x, 1);
        Assert.Equal(height, element.sizeDelta.y, 1);
        Assert.Equal(x, element.anchoredPosition.x, 1);
        Assert.Equal(y, element.anchoredPosition.y, 1);
    }
}
