using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Theory]
    [InlineData(2, 5, 3, "0/1")]
    [InlineData(5, 15, 4, "0/3")]
    [InlineData(10, 25, 4, "0/5")]
    [InlineData(20, 40, 5, "0/8")]
    [InlineData(30, 50, 5, "0/10")]
    [InlineData(40, 55, 5, "0/11")]
    [InlineData(50, 60, 6, "0/12")]
    public void InitSetsZombieCountKindsAndWaveLabelByLevel(int level, int zombies, int kinds, string waveLabel)
    {
        GameLogicManager logic = Host.Level(GameMode.HuntMode, level);

        Assert.Equal(zombies, logic.zombieNumber);
        Assert.Equal(waveLabel, logic.currentWaveLabel.text);
        Assert.Equal(5, Host.Zombies().Count);
        Assert.All(Host.Zombies(), ai => Assert.InRange((int)Enum.Parse<NPCType>(ai.name.Replace("Nav(Clone)", "")), 0, kinds - 1));
    }

    [Fact]
    public void Job19_LastZombieInDefendMode()
    {
        GameLogicManager logic = Host.Level(GameMode.DefendMode, 2);
        ZombieAI[] zombies = Host.Zombies().ToArray();
        zombies.Take(4).ToList().ForEach(ai => Host.Shoot(ai));
        Host.Shoot(zombies[4]);

        Assert.Equal(4, logic.killNumber);
        Assert.Equal("LastZombie", zombies[4].tag);
        Assert.True(zombies[4].hitpoint > 0);

        string output = Host.Run("wait 2.2");
        Assert.Equal(5, logic.killNumber);
        Assert.Equal(0, zombies[4].hitpoint);
        Assert.Empty(Engine.SceneObjects.Where(go => go.GetComponent<LastBullet>()));
        Assert.Contains("Android: SendToAndroidWithItemInfo MissionCompleteScene", output);
        Assert.Equal("5", logic.KillZombiesWinLabel.text);
        Assert.Equal(3, GlobalDataManager.GetLevelData(GameMode.DefendMode, true));
        Assert.Equal(3, GlobalDataManager.GetLevelData(GameMode.DefendMode, false));
    }
}
