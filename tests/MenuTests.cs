using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>Registers empty scenes under these names.</summary>
    static void Scenes(params string[] names)
    {
        foreach (string name in names)
            Engine.AddScene(name, () => { });
    }

    /// <summary>Runs the frames that pass through "loading" and gives the scene opened.</summary>
    static string Opened()
    {
        Engine.Step(3);
        return Application.loadedLevelName;
    }

    [Fact]
    public void LoseMenuReplaysTheLevelOrOpensTheMainMenuOrTheLevelSelect()
    {
        Game.Fresh();
        GameData.LoadData();
        Scenes("main_menu", "world_one_level_select");
        Game.Play(4);
        UILoseBehaviour lose = Game.Make("LoseMenu", null, "Untagged", typeof(UILoseBehaviour)).GetComponent<UILoseBehaviour>();

        lose.OnClickButtonResume();
        Assert.Equal("level_4", Opened());
        Assert.True(RunTimeData.isResumeGame);
        lose.OnClickButtonLevelSelect();
        Assert.Equal("world_one_level_select", Opened());
        Game.Play(4);
        lose.OnClickButtonMainMenu();
        Assert.Equal("main_menu", Opened());
        Assert.Equal(0, RunTimeData.currentLevel);
    }
}
