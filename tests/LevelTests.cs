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
}
