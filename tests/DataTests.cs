/*
 * Tests how GlobalDataManager checks and stores saved data. They cover the accepted ranges for
 * weapon levels and states, how equipping main and sub weapons marks weapons, and which data types
 * and game modes keep their own values.
 */
using UnityEngine;
using Xunit;

public class DataTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so every test starts from cleared prefs with the
    /// values InitData writes.
    /// </summary>
    public DataTests()
    {
        PlayerPrefs.DeleteAll();
        GlobalDataManager.InitData();
    }

    [Theory]
    [InlineData(-1, 2, false)]
    [InlineData(6, -1, false)]
    [InlineData(0, 0, true)]
    [InlineData(5, 1, true)]
    public void SaveWeaponDataKeepsOnlyLevels0To5AndStates0Or1(int level, int state, bool saved)
    {
        // These lines set a baseline of Zoom level 3 for the MP5. State 7 is outside 0..1, so the
        // asserts expect it to leave the MP5's states at 0 and -1. Worked cases: with (5, 1), Zoom
        // reads 5 and both states read 1. With (-1, 2), nothing is saved and the reads are 3, 0
        // and -1.
        GlobalDataManager.SaveWeaponData(WeaponType.MP5, WeaponAttribute.Zoom, 3, true);
        GlobalDataManager.SaveWeaponData(WeaponType.MP5, 7, true);
        GlobalDataManager.SaveWeaponData(WeaponType.MP5, 7, false);

        GlobalDataManager.SaveWeaponData(WeaponType.MP5, WeaponAttribute.Zoom, level, true);
        GlobalDataManager.SaveWeaponData(WeaponType.MP5, state, true);
        GlobalDataManager.SaveWeaponData(WeaponType.MP5, state, false);

        Assert.Equal(saved ? level : 3, GlobalDataManager.GetWeaponData(WeaponType.MP5, WeaponAttribute.Zoom, true));
        Assert.Equal(saved ? state : 0, GlobalDataManager.GetWeaponData(WeaponType.MP5, true));
        Assert.Equal(saved ? state : -1, GlobalDataManager.GetWeaponData(WeaponType.MP5, false));
    }

    [Fact]
    public void EquippingMarksExactlyTheMainAndSubWeapons()
    {
        // Replacing main weapon 3 with weapon 4 must clear the mark on 3. Only weapons 4 and 5
        // should then read 1.
        GlobalDataManager.SaveGameData(DataType.EquipeMainWeapon, 3);
        GlobalDataManager.SaveGameData(DataType.EquipeSubWeapon, 5);
        GlobalDataManager.SaveGameData(DataType.EquipeMainWeapon, 4);

        for (int i = 0; i < GlobalDataManager.WEAPON_SORT; i++)
        {
            Assert.Equal(i == 4 || i == 5 ? 1 : 0, GlobalDataManager.GetWeaponData((WeaponType)i, false));
        }
    }

    [Fact]
    public void DataWithoutACaseIsNotSavedAndTheModesKeepTheirOwnLevels()
    {
        // Saves of MaxLevel and Sensitivity are expected to be ignored, so the reads give -1 and
        // 0.55. Defend's level 7 must not leak into Hunt, whose true level stays 1.
        GlobalDataManager.SaveGameData(DataType.MaxLevel, 9);
        GlobalDataManager.SaveGameData(DataType.Sensitivity, 9);
        GlobalDataManager.SaveLevelData(GameMode.DefendMode, 7, true);
        GlobalDataManager.SaveLevelData(GameMode.HuntMode, 4, false);

        Assert.Equal(-1, GlobalDataManager.GetGameData(DataType.MaxLevel));
        Assert.Equal(0.55f, GlobalDataManager.GetGameDataSensivity(DataType.Sensitivity));
        Assert.Equal(1, GlobalDataManager.GetLevelData(GameMode.HuntMode, true));
        Assert.Equal(7, GlobalDataManager.GetLevelData(GameMode.DefendMode, true));
        Assert.Equal(-1, GlobalDataManager.GetLevelData(GameMode.DefendMode, false));
        Assert.Equal(4, GlobalDataManager.GetLevelData(GameMode.HuntMode, false));
    }
}
