using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void Job01_MainMenuOpens()
    {
        Host.Start("_menu");
        Host.Run("wait 0.1");

        Assert.Equal(1200, PlayerPrefs.GetInt("Money"));
        Assert.Equal(2, PlayerPrefs.GetInt("HealNumber"));
        Assert.Equal(2, PlayerPrefs.GetInt("GrenadeNumber"));
        Assert.Equal(2, PlayerPrefs.GetInt("ShieldNumber"));
        Assert.Equal(1, PlayerPrefs.GetInt("BackGroundMusic"));
        Assert.Equal(1, PlayerPrefs.GetInt("SoundEffect"));
        Assert.Equal(0.55f, PlayerPrefs.GetFloat("Sensitivity"));
        Assert.Equal(1, PlayerPrefs.GetInt("GameMode0MaxLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("GameMode1MaxLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("HaveWeaponWithIndex0"));
        Assert.Equal(0, PlayerPrefs.GetInt("HaveWeaponWithIndex13", -1));
        Assert.Equal(0, PlayerPrefs.GetInt("WeaponZoomLevelWithIndex5", -1));
        Assert.Equal(10, PlayerPrefs.GetInt("WeaponDamageValueWithIndex0"));
        Assert.Equal("1200", Host.Find<UILabel>("MoneyPara").text);
        Assert.Equal("2", Host.Find<UILabel>("ShieldPara").text);

        PlayerPrefs.SetInt("Money", 300);
        PlayerPrefs.SetInt("HaveWeaponWithIndex0", 0);
        Host.Run("load _menu", "wait 0.1");

        Assert.Equal("300", Host.Find<UILabel>("MoneyPara").text);
        Assert.Equal(0, PlayerPrefs.GetInt("HaveWeaponWithIndex0"));
    }
}
