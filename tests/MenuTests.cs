/*
 * Drives the main menu through Host.Menu, which can take a callback that seeds PlayerPrefs first.
 * Host.Run sends UIManager commands, and the tests then check the saved PlayerPrefs values, label
 * text and enabled buttons. GameMode 0 is hunt and 1 is defend. Each area button covers ten
 * levels, and the shop uses money, weapon ownership and upgrade levels stored per weapon index.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// A first launch writes default prefs, such as 1200 money and two of each supply. Passing -1
    /// as the fallback shows that the index-13 and zoom-level keys really hold 0 rather than being
    /// missing.
    /// </summary>
    [Fact]
    public void Job01_MainMenuOpens()
    {
        Host.Menu();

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
        Assert.Equal("1200", Host.Text("MoneyPara"));
        Assert.Equal("2", Host.Text("SuppliesPara"));
        Assert.Equal("2", Host.Text("ShieldPara"));

        PlayerPrefs.SetInt("Money", 300);
        PlayerPrefs.SetInt("HaveWeaponWithIndex0", 0);
        // Reloading the menu shows the new money and keeps the cleared ownership flag, so defaults
        // are not rewritten over existing keys.
        Host.Run("load _menu", "wait 0.1");

        Assert.Equal("300", Host.Text("MoneyPara"));
        Assert.Equal(0, PlayerPrefs.GetInt("HaveWeaponWithIndex0"));
    }

    /// <summary>
    /// Escape is reported once; the following 0.1 s must not report it again.
    /// </summary>
    [Fact]
    public void Job02_BackKeyIsReported()
    {
        Host.Menu();

        Assert.Contains("Android: SendToAndroidWithItemInfo GetEscape", Host.Run("key Escape", "wait 0.02"));
        Assert.DoesNotContain("GetEscape", Host.Run("wait 0.1"));
    }

    /// <summary>
    /// With music saved off, the options show the toggles and the AudioManager muted. Turning music
    /// on raises the volume to 1. Turning sound off disables the main camera's AudioListener. Each
    /// setting is saved when its button is pressed.
    /// </summary>
    [Fact]
    public void Job03_Options()
    {
        Host.Menu(() => PlayerPrefs.SetInt("BackGroundMusic", 0));
        Host.Run("send UIManager OnOptionDown");

        Assert.True(Host.Active("OptionMenu"));
        Assert.False(Host.Find<UIToggle>("MusicToggle").value);
        Assert.True(Host.Find<UIToggle>("SoundToggle").value);
        Assert.Equal(0.55f, Host.Find<UISlider>("SensivitySlider").value);
        Assert.Equal(0f, Host.Find<AudioSource>("AudioManager").volume);

        Host.Run("set MusicToggle value true", "send UIManager OnMusicDown",
            "set SoundToggle value false", "send UIManager OnSoundDown",
            "set SensivitySlider value 0.8", "send UIManager OnSensivityDown", "send UIManager OnOptionBackDown");

        Assert.Equal(1, PlayerPrefs.GetInt("BackGroundMusic"));
        Assert.Equal(0, PlayerPrefs.GetInt("SoundEffect"));
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("Sensitivity"));
        Assert.Equal(1f, Host.Find<AudioSource>("AudioManager").volume);
        Assert.False(Camera.main.GetComponent<AudioListener>().enabled);
        Assert.False(Host.Active("OptionMenu"));
    }

    /// <summary>
    /// Choosing a mode saves GameMode. With defend max level 21 and hunt at the default 1, hunt
    /// opens only area 1, while defend opens areas up to 3.
    /// </summary>
    [Fact]
    public void Job04_ChooseAMode()
    {
        Host.Menu(() => PlayerPrefs.SetInt("GameMode1MaxLevel", 21));

        Host.Run("send UIManager OnPlayModeDown", "send UIManager OnHuntModeDown");
        Assert.Equal(0, PlayerPrefs.GetInt("GameMode"));
        Assert.True(Host.Find<UIButton>("PlaceBtn_01").isEnabled);
        Assert.False(Host.Find<UIButton>("PlaceBtn_02").isEnabled);

        Host.Run("send UIManager OnLevelPlaceBackDown", "send UIManager OnDefendModeDown");
        Assert.Equal(1, PlayerPrefs.GetInt("GameMode"));
        Assert.True(Host.Find<UIButton>("PlaceBtn_03").isEnabled);
        Assert.Equal(UIButtonColor.State.Disabled, Host.Find<UIButton>("PlaceBtn_04").state);
        Assert.Contains("Android: SendToAndroidWithItemInfo BackBtn", Host.Run("send UIManager OnModeBackDown"));
    }

    /// <summary>
    /// At defend max level 13, area 2 lists levels 11 to 13 and shows "--" for locked slots.
    /// Leaving the level list re-enables area 2 but not area 3.
    /// </summary>
    [Fact]
    public void Job05_ChooseAnArea()
    {
        Host.Menu(() => PlayerPrefs.SetInt("GameMode1MaxLevel", 13));
        Host.Run("send UIManager OnDefendModeDown", "send UIManager OnLevelPlaceBtnDown PlaceBtn_02");

        Assert.Equal(new[] { "11", "12", "13", "--", "--" }, new[] { "1", "2", "3", "4", "10" }.Select(b => Host.Text(b, 0)));
        Assert.True(Host.Find<UIButton>("3").isEnabled);
        Assert.False(Host.Find<UIButton>("4").isEnabled);
        Assert.False(Host.Find<UIButton>("PlaceBtn_01").isEnabled);

        Host.Run("send UIManager OnConcreteLevelBackDown");
        Assert.True(Host.Find<UIButton>("PlaceBtn_02").isEnabled);
        Assert.False(Host.Find<UIButton>("PlaceBtn_03").isEnabled);
    }

    /// <summary>
    /// Clicking level button "2" stores it as the current hunt level, opens the shop with the main
    /// weapon tab pressed and reports ShopScene. Clicking "3" overwrites the stored level.
    /// </summary>
    [Fact]
    public void Job06_ChooseALevel()
    {
        Host.Menu(() => PlayerPrefs.SetInt("GameMode0MaxLevel", 3));
        Host.Run("send UIManager OnHuntModeDown", "send UIManager OnLevelPlaceBtnDown PlaceBtn_01");

        string output = Host.Run("send 2 OnClick");
        Assert.Equal(2, GlobalDataManager.GetLevelData(GameMode.HuntMode, false));
        Assert.Contains("Android: SendToAndroidWithItemInfo ShopScene", output);
        Assert.Equal(UIButtonColor.State.Pressed, Host.Find<UIButton>("main_weapon_item").state);

        Host.Run("send 3 OnClick");
        Assert.Equal(3, GlobalDataManager.GetLevelData(GameMode.HuntMode, false));
    }

    /// <summary>
    /// The owned weapon 0 shows its stats with an Equipe button. Moving to weapon 1 shows the
    /// unowned Buy state and its damage level marks. The supplies and shield tabs hide the weapon
    /// parameters, and going back hides every preview object.
    /// </summary>
    [Fact]
    public void Job07_BrowseTheShop()
    {
        Host.Menu(() => PlayerPrefs.SetInt("WeaponDamageLevelWithIndex1", 2));
        Host.Run("send UIManager OnWeaponDown");

        Assert.Equal("10", Host.Text("DamagePara"));
        Assert.Equal("6", Host.Text("CapacityPara"));
        Assert.Equal("$1000", Host.Text("PriceLabel"));
        Assert.Equal("100", Host.Text("damage", 1));
        Assert.Equal("100", Host.Text("capacity", 1));
        Assert.Equal(0.5f, Host.Find<UISlider>("DamageBar").value);
        Assert.Equal("Equipe", Host.Text("BuyOrEquipeBtn", 0));
        Assert.True(Host.Active("WeaponObjects_0"));

        Host.Run("send UIManager OnItemIndexDown next");
        Assert.Equal("35", Host.Text("DamagePara"));
        Assert.Equal("500", Host.Text("damage", 1));
        Assert.Equal("$5000", Host.Text("PriceLabel"));
        Assert.Equal("Buy", Host.Text("BuyOrEquipeBtn", 0));
        Assert.True(Host.Active("DamageLevelMarks_1"));
        Assert.False(Host.Active("DamageLevelMarks_2"));
        Assert.True(Host.Active("WeaponObjects_1"));
        Assert.False(Host.Active("WeaponObjects_0"));

        Host.Run("send UIManager OnWeaponItemDown supplies_item");
        Assert.Equal("40", Host.Text("DamagePara"));
        Assert.Equal("$500", Host.Text("PriceLabel"));
        Assert.False(Host.Active("ParaContainer"));
        Assert.False(Host.Active("CapacityPara"));
        Assert.True(Host.Active("SuppliesObjects_0"));

        Host.Run("send UIManager OnWeaponItemDown shield_item");
        Assert.Equal("3 Times", Host.Text("DamagePara"));
        Assert.Equal("$800", Host.Text("PriceLabel"));
        Assert.True(Host.Active("ShieldObjects_0"));
        Assert.Equal(UIButtonColor.State.Pressed, Host.Find<UIButton>("shield_item").state);

        Host.Run("send UIManager OnWeaponItemDown sub_weapon_item", "send UIManager OnBackDown");
        Assert.False(Host.Active("WeaponObjects_1"));
        Assert.False(Host.Active("ShieldObjects_0"));
    }

    /// <summary>
    /// Buying weapon 1 for $5000 with only 1200 fails and leaves the money unchanged. Pressing the
    /// button on owned weapon 0 equips it as M1911.
    /// </summary>
    [Fact]
    public void Job08_BuyAndEquip()
    {
        Host.Menu();
        Host.Run("send UIManager OnWeaponDown", "send UIManager OnItemIndexDown next", "send UIManager OnBuyItemDown");
        Assert.Equal(1200, PlayerPrefs.GetInt("Money"));
        Assert.Equal("Buy", Host.Text("BuyOrEquipeBtn", 0));

        Host.Run("send UIManager OnItemIndexDown prev", "send UIManager OnBuyItemDown");
        Assert.Equal(0, PlayerPrefs.GetInt("MainWeaponID"));
        Assert.Equal("M1911", Host.Text("mainWeaponLabel"));
        Assert.Equal("UnEquipe", Host.Text("BuyOrEquipeBtn", 0));

        // With 10000 money, buying the next sub weapon costs 5000. A second press equips it under
        // the label Shutgun.
        PlayerPrefs.SetInt("Money", 10000);
        Host.Run("send UIManager OnWeaponItemDown sub_weapon_item", "send UIManager OnItemIndexDown next", "send UIManager OnBuyItemDown");
        Assert.Equal(5000, PlayerPrefs.GetInt("Money"));
        Assert.Equal("5000", Host.Text("MoneyPara"));
        Assert.Equal("Equipe", Host.Text("BuyOrEquipeBtn", 0));
        Host.Run("send UIManager OnBuyItemDown");
        Assert.Equal("Shutgun", Host.Text("subWeaponLabel"));
        Host.Run("send UIManager OnWeaponItemDown main_weapon_item", "send UIManager OnBuyItemDown");
        Assert.Equal(0, PlayerPrefs.GetInt("MainWeaponID"));
        Assert.Equal("None", Host.Text("subWeaponLabel"));
        Assert.Equal("Equipe", Host.Text("BuyOrEquipeBtn", 0));
        // Two presses on the sub weapon tab leave SubWeaponID at -1 and the label at None.
        Host.Run("send UIManager OnWeaponItemDown sub_weapon_item", "send UIManager OnBuyItemDown", "send UIManager OnBuyItemDown");
        Assert.Equal(-1, PlayerPrefs.GetInt("SubWeaponID"));
        Assert.Equal("None", Host.Text("subWeaponLabel"));

        // Supplies at $500 plus a shield at $800 take 5000 down to 3700, and each count rises from
        // 2 to 3.
        Host.Run("send UIManager OnWeaponItemDown supplies_item", "send UIManager OnBuyItemDown",
            "send UIManager OnWeaponItemDown shield_item", "send UIManager OnBuyItemDown");
        Assert.Equal("3", Host.Text("SuppliesPara"));
        Assert.Equal("3", Host.Text("ShieldPara"));
        Assert.Equal(3700, PlayerPrefs.GetInt("Money"));
    }

    /// <summary>
    /// Upgrading damage raises weapon 0 from level 0 to 1 and its value from 10 to 12. The zoom
    /// upgrade sets zoom level 1, and together the two upgrades take 1200 money down to 1000. The
    /// capacity level is untouched.
    /// </summary>
    [Fact]
    public void Job09_UpgradeAWeapon()
    {
        Host.Menu();
        Host.Run("send UIManager OnWeaponDown", "send UIManager OnUpgradeWeaponDown damage", "send UIManager OnUpgradeWeaponDown zoom");

        Assert.Equal(1, PlayerPrefs.GetInt("WeaponDamageLevelWithIndex0"));
        Assert.Equal(12, PlayerPrefs.GetInt("WeaponDamageValueWithIndex0"));
        Assert.Equal(1, PlayerPrefs.GetInt("WeaponZoomLevelWithIndex0"));
        Assert.Equal(0, PlayerPrefs.GetInt("WeaponCapacityLevelWithIndex0"));
        Assert.Equal(1000, PlayerPrefs.GetInt("Money"));
        Assert.Equal("12", Host.Text("DamagePara"));
        Assert.Equal("120", Host.Text("damage", 1));
        Assert.True(Host.Active("ZoomLevelMarks_0"));
        Assert.False(Host.Active("CapacityLevelMarks_0"));
    }

    /// <summary>
    /// With all prefs cleared, Play asks for a mode first, then a level, then a weapon, and the
    /// scene stays _menu. Once a sub weapon is equipped and area 2 is chosen, Play loads
    /// _loading_level_2.
    /// </summary>
    [Fact]
    public void Job10_Play()
    {
        Host.Menu();
        PlayerPrefs.DeleteAll();
        Host.Run("send UIManager OnPlayLevelDown", "wait 0.5");
        Assert.Equal(Vector3.one, GameObject.Find("DialogGamemode").transform.localScale);
        Assert.False(Host.Active("weaponList"));
        Host.Run("send UIManager OnDialogConfirm");
        Assert.True(Host.Active("weaponList"));

        GlobalDataManager.SaveGameData(DataType.GameMode, 0);
        Host.Run("send UIManager OnPlayLevelDown", "wait 0.5");
        Assert.Equal(Vector3.one, GameObject.Find("DialogLevelselect").transform.localScale);

        GlobalDataManager.SaveLevelData(GameMode.HuntMode, 11, false);
        Host.Run("send UIManager OnPlayLevelDown", "wait 0.5");
        Assert.Equal(Vector3.one, GameObject.Find("DialogEquipeWeapon").transform.localScale);
        Assert.Equal("_menu", Application.loadedLevelName);

        GlobalDataManager.SaveGameData(DataType.EquipeSubWeapon, 0);
        Host.Run("send UIManager OnLevelPlaceBtnDown PlaceBtn_02", "send UIManager OnPlayLevelDown", "wait 0.02");
        Assert.Equal("_loading_level_2", Application.loadedLevelName);

        // A fresh menu with hunt max level 21 plays level 1 of area 3. This passes through
        // _loading_level_3 and reaches _level_3 within two seconds.
        Host.Menu(() => PlayerPrefs.SetInt("GameMode0MaxLevel", 21));
        Host.Run("send UIManager OnHuntModeDown", "send UIManager OnLevelPlaceBtnDown PlaceBtn_03", "send 1 OnClick", "send UIManager OnBuyItemDown", "send UIManager OnPlayLevelDown", "wait 0.02");
        Assert.Equal("_loading_level_3", Application.loadedLevelName);
        Host.Run("wait 2");
        Assert.Equal("_level_3", Application.loadedLevelName);
    }

    /// <summary>
    /// The cheat sets both modes' max level to 50 and money to 1000000.
    /// </summary>
    [Fact]
    public void Job11_Cheat()
    {
        Host.Menu();
        Host.Run("send UIManager OnCheatDown");

        Assert.Equal(50, GlobalDataManager.GetLevelData(GameMode.HuntMode, true));
        Assert.Equal(50, GlobalDataManager.GetLevelData(GameMode.DefendMode, true));
        Assert.Equal(1000000, PlayerPrefs.GetInt("Money"));
    }

    /// <summary>
    /// The newline after each item requires the report to end with that exact name, so a longer
    /// name that merely starts with it does not match.
    /// </summary>
    [Fact]
    public void Job12_AndroidReports()
    {
        string output = Host.Menu() + Host.Run("send UIManager OnOptionDown", "send UIManager OnOptionBackDown",
            "send UIManager OnPlayModeDown", "send UIManager OnHuntModeDown", "send UIManager OnLevelPlaceBtnDown PlaceBtn_01",
            "send UIManager OnWeaponDown", "send UIManager OnBuyItemDown", "send UIManager OnRateDown");

        string[] items = { "MainmenuScene", "OptionBtn", "OptionScene", "BackBtn", "PlayBtn", "ModeScene", "ModeBtn",
            "LevelScene", "LevelBtn", "WeaponBtn", "ShopScene", "BuyBtn", "RateBtn" };
        Assert.All(items, item => Assert.Contains("Android: SendToAndroidWithItemInfo " + item + "\n", output));
    }

    /// <summary>
    /// Pressing prev on weapon 0 wraps to weapon 13 (damage 160), and next wraps back.
    /// </summary>
    [Fact]
    public void ShopArrowsWrapAroundTheWeapons()
    {
        Host.Menu();
        Host.Run("send UIManager OnWeaponDown", "send UIManager OnItemIndexDown prev");
        Assert.Equal("160", Host.Text("DamagePara"));
        Assert.True(Host.Active("WeaponObjects_13"));

        Host.Run("send UIManager OnItemIndexDown next");
        Assert.Equal("10", Host.Text("DamagePara"));
        Assert.True(Host.Active("WeaponObjects_0"));
    }

    /// <summary>
    /// Area i opens at max level 10 * (i - 1) + 1, so 0 opens nothing and 41 opens all five. The
    /// second assertion also requires the open areas to be the first ones in order. For openAreas
    /// 0, the empty range counts 0.
    /// </summary>
    [Theory]
    [InlineData(0, 0)]
    [InlineData(1, 1)]
    [InlineData(10, 1)]
    [InlineData(11, 2)]
    [InlineData(20, 2)]
    [InlineData(21, 3)]
    [InlineData(30, 3)]
    [InlineData(31, 4)]
    [InlineData(40, 4)]
    [InlineData(41, 5)]
    public void AreasOpenAtLevels1_11_21_31_41(int maxLevel, int openAreas)
    {
        Host.Menu(() => PlayerPrefs.SetInt("GameMode0MaxLevel", maxLevel));
        Host.Run("send UIManager OnHuntModeDown");

        Assert.Equal(openAreas, Enumerable.Range(1, 5).Count(i => Host.Find<UIButton>("PlaceBtn_0" + i).isEnabled));
        Assert.Equal(openAreas, Enumerable.Range(1, openAreas).Count(i => Host.Find<UIButton>("PlaceBtn_0" + i).isEnabled));
    }

    /// <summary>
    /// Weapon 0 at damage level 5 and the unowned weapon 1 both reject a damage upgrade. Neither
    /// money nor the stored level changes.
    /// </summary>
    [Theory]
    [InlineData(0, 5)]
    [InlineData(1, 0)]
    public void UpgradeAtLevel5OrOfAWeaponNotBoughtChangesNothing(int next, int level)
    {
        Host.Menu(() => PlayerPrefs.SetInt("WeaponDamageLevelWithIndex" + next, level));
        Host.Run("send UIManager OnWeaponDown");
        for (int i = 0; i < next; i++)
        {
            Host.Run("send UIManager OnItemIndexDown next");
        }
        Host.Run("send UIManager OnUpgradeWeaponDown damage");

        Assert.Equal(1200, PlayerPrefs.GetInt("Money"));
        Assert.Equal(level, PlayerPrefs.GetInt("WeaponDamageLevelWithIndex" + next));
    }
}
