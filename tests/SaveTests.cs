/*
 * Checks the save file world_one.uml in the directory Game.Fresh returns. A first launch writes it
 * with defaults, and later launches through Game.Relaunch read back the scores, the unlocked level
 * and the sound setting. A deleted file is recreated with defaults, and SaveData round-trips typed
 * values by key.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests
{
    [Fact]
    public void FirstLaunchWritesAFreshSaveAndStartsMenuMusic()
    {
        string dir = Game.Fresh();
        // Adding LoadSavedData in the main menu is what writes the file and starts the music.
        Game.Scene("main_menu", () => new GameObject("Loader").AddComponent<LoadSavedData>());

        Assert.True(File.Exists(Path.Combine(dir, "world_one.uml")));
        Assert.Equal(1, GameData.GetUnlockedLevel());
        Assert.Null(GameData.GetScoreData(1));
        Assert.True(GameData.IsPlaySoundEffect());
        Assert.True(Game.Music().isPlaying);
        Assert.Equal("Groddle_Forest_Theme", Game.Music().clip.name);
    }

    [Fact]
    public void LaterLaunchReadsTheStoredScoresAndSoundSetting()
    {
        string dir = Game.Fresh();
        GameData.LoadData();
        GameData.savedDataWorld1["level_1"] = new ScoreData(true, false, true);
        GameData.SetUnlockedLevel(2);
        GameData.SaveScoreData();
        // No SaveScoreData call follows this setting, yet it survives the relaunch.
        GameData.SetPlaySoundEffect(false);

        Game.Relaunch();
        GameData.LoadData();
        Assert.Equal(2, GameData.GetScoreData(1).totalStar);
        Assert.Equal(2, GameData.GetUnlockedLevel());
        Assert.False(GameData.IsPlaySoundEffect());
        Assert.False(Game.Music().isPlaying);

        // With the file deleted, the next load starts over at level 1 and writes a new file.
        File.Delete(Path.Combine(dir, "world_one.uml"));
        Game.Relaunch();
        GameData.LoadData();
        Assert.True(File.Exists(Path.Combine(dir, "world_one.uml")));
        Assert.Equal(1, GameData.GetUnlockedLevel());
    }

    [Fact]
    public void SavedValuesComeBackAsTheirTypeAndMissingKeysAreFalse()
    {
        string path = Path.Combine(Game.Fresh(), "store.uml");
        SaveData save = new SaveData("world_one");
        save["level_3"] = new ScoreData(false, true, true);
        save["unlocked_level"] = 4;
        save.Save(path);

        SaveData loaded = SaveData.Load(path);
        ScoreData score;
        int unlocked;
        Assert.True(loaded.TryGetValue("level_3", out score));
        Assert.Equal(new[] { false, true, true }, new[] { score.isNoFatality, score.isCollectAllCoin, score.isGameComplete });
        // totalStar counts the two true flags of (false, true, true).
        Assert.Equal(2, score.totalStar);
        Assert.True(loaded.TryGetValue("unlocked_level", out unlocked));
        Assert.Equal(4, unlocked);
        // A missing key returns false and leaves the out value null.
        Assert.False(loaded.TryGetValue("level_9", out score));
        Assert.Null(score);
    }
}
