/*
 * Runs the menu scene's screens: settings, game mode, level place, level number and the equipment
 * shop. Player data is read and written through GlobalDataManager, and each screen change or
 * button press is reported to SendToAndroid. Button handlers set a few private indices (shop tab,
 * previewed weapon or defence item, chosen place) and then call the Refresh methods, which redraw
 * labels, bars, level marks and preview models from stored data. The buy button's own label text
 * decides whether OnBuyItemDown buys, equips or unequips, so RefreshBuyButtonState has to follow
 * every selection change. Selection runs mode, place, level, shop, then OnPlayLevelDown, which
 * checks mode, level and weapons before loading a scene.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Persistent progress, money and equipment live in GlobalDataManager. The fields here hold only UI
/// references plus the current tab, previewed items and place, so each screen is rebuilt from
/// stored data whenever it opens.
/// </summary>
public class UIManager : MonoBehaviour
{
    /// <summary>游戏场景是否开始 : [false]商店场景 : [true]游戏场景</summary>
    public bool isIngame; 

    //-------------- 主菜单对象 --------------
    // 主菜单中按钮对象
    public Transform Mainmenu;

    // 模式选择菜单按钮对象
    public UIButton PlaceBtn_01;
    public UIButton PlaceBtn_02;
    public UIButton PlaceBtn_03;
    public UIButton PlaceBtn_04;
    public UIButton PlaceBtn_05;

    //-------------- 游戏模式选择对象 --------------
    public UIButton LevelPlaceBackBtn;

    //-------------- 关卡选择对象 --------------
    // 关卡选择菜单按钮对象
    public UIButton LevelBtn_01;
    public UIButton LevelBtn_02;
    public UIButton LevelBtn_03;
    public UIButton LevelBtn_04;
    public UIButton LevelBtn_05;
    public UIButton LevelBtn_06;
    public UIButton LevelBtn_07;
    public UIButton LevelBtn_08;
    public UIButton LevelBtn_09;
    public UIButton LevelBtn_10;

    //-------------- 装备菜单对象 --------------
    // 装备菜单按钮对象
    public UIButton MainWeaponBtn;
    public UIButton SubWeaponBtn;
    public UIButton SuppliesBtn;
    public UIButton ShieldBtn;

    // 所有武器的属性晋升对象
    public UIButton UpgradeDamageBtn;
    public UIButton UpgradeCapacityBtn;
    public UIButton UpgradeCritrateBtn;
    public UIButton UpgradeZoomBtn;
    // 所有武器的属性晋升对象
    public UILabel mainWeaponLabel; // 当前设置的主武器名称
    public UILabel subWeaponLabel; // 当前设置的副武器名称
    /// <summary>
    /// DamagePara is shared by all four shop tabs. Weapon tabs show damage in it, the supplies tab
    /// shows HealValue, and the defence tab shows shield times or grenade damage. The supplies and
    /// defence refreshes hide the other three labels.
    /// </summary>
    public UILabel DamagePara;
    public UILabel CapacityPara;
    public UILabel CritratePara;
    public UILabel ZoomPara;
    /// <summary>
    /// RefreshWeaponPara, RefreshSuppliesPara and RefreshShieldPara each write this label with a
    /// "$" prefix, so it always shows the price of whatever model is currently previewed.
    /// </summary>
    public UILabel PriceLabel;

    // 商店技能参数条对象
    public UISlider DamageBar;
    /// <summary>
    /// RefreshWeaponPara sets each bar to the attribute's value at its current level divided by its
    /// value at level LEVEL_AMOUNT - 1. At the top level the bar is full.
    /// </summary>
    public UISlider CapacityBar;
    public UISlider CritrateBar;
    public UISlider ZoomBar;
    // 武器技能参数对象，一般激活武器时会同时激活这些参数条，否则会取消激活。
    public GameObject ParaContainer;

    // UI信息顶部信息条
    public UILabel MoneyPara; // 玩家角色费用
    public UILabel SuppliesPara; // 玩家角色拥有的补给道具 - 大救火呢数量
    public UILabel GrenadePara; // 玩家角色拥有的手雷数量
    public UILabel ShieldPara; // 玩家角色拥有的防御道具 - 盾牌数量

    // 武器预览模型对象
    // [0]-M1911 : [1]- Shutgun : [2]-MP5 : [3]-AK47 : [4]-M4 : [5]-Sniper1 : [6]-Sniper2
    public GameObject[] WeaponObjects;

    // 武器选择列表对象
    public GameObject weaponList;
    /// <summary>
    /// OnPlayLevelDown hides these three lists before it opens a warning dialog. OnDialogConfirm
    /// shows them again, so the two methods must stay paired.
    /// </summary>
    public GameObject suppliesList;
    public GameObject shieldList;

    // 补给品预览模型对象
    public GameObject[] SuppliesObjects;

    // 防御品预览模型对象
    // [0]-盾牌 : [1]手雷
    public GameObject[] ShieldObjects;

    // 商店按钮条
    public UIButton PrevItemBtn; // 商店物品预览按钮 - 上一个
    public UIButton NextItemBtn; // 商店物品预览按钮 - 下一个
    /// <summary>
    /// RefreshBuyButtonState writes this button's first child label as "Buy", "Equipe" or
    /// "UnEquipe". OnBuyItemDown reads that text back to pick its action, so the strings in both
    /// methods must match character for character.
    /// </summary>
    public UIButton BuyOrEquipeBtn; // 商店物品购买或装备按钮
    public UIButton PlayLevelBtn; // 游戏开始按钮

    // 武器属性等级标记对象
    // [0] - Damage, [1] - Capacity, [2] - CritRate, [3] - Zoom
    public UISprite[] DamageLevelMarks;
    /// <summary>
    /// RefreshUpgradeWeaponBtn touches indices 0 to LEVEL_AMOUNT - 2 of each mark array, so every
    /// array needs at least LEVEL_AMOUNT - 1 entries.
    /// </summary>
    public UISprite[] CapacityLevelMarks;
    public UISprite[] CritrateLevelMarks;
    public UISprite[] ZoomLevelMarks;

    //-------------- 设置菜单对象 --------------
    public UIToggle MusicToggle;
    public UIToggle SoundToggle;
    /// <summary>
    /// OnSensivityDown saves the slider value as a float through SaveGameDataSensivity, and
    /// InitOption loads it back into the slider.
    /// </summary>
    public UISlider SensivitySlider;

    /// <summary>
    /// InitOption activates this panel and OnOptionBackDown deactivates it. Nothing else in this
    /// class changes it.
    /// </summary>
    public GameObject OptionMenu;

    // 游戏取消时等待刷新对话框
    public GameObject DialogGamemode;
    /// <summary>
    /// OnPlayLevelDown opens each dialog by playing its TweenScale component forward, so each of
    /// these objects must carry a TweenScale.
    /// </summary>
    public GameObject DialogLevelselect;
    public GameObject DialogEquipeWeapon;

    /*         公 有 变 量           */
    // 表示当前商店项目选择
    // 0 - 表示主武器项目、 1 - 表示副武器项目、 2 - 表示补给品道具项目 、3 - 表示防御届道具项目
    private int CurrentShopItemIndex;

    // 商店中先对武器项目选项下的流程。
    // 包括当前装备或预览武器编号，当前装备或预览补给品编号，当前装备或预览防御品编号。
    private int CurrentWeaponItemIndex;
    /// <summary>
    /// OnItemIndexDown has no branch for the supplies tab, so this index stays at the 0 that
    /// InitShop sets, and the supplies tab previews SuppliesObjects[0].
    /// </summary>
    private int CurrentSuppliesItemIndex;
    /// <summary>
    /// Index 0 is the shield and index 1 the grenade, both in RefreshShieldPara's switch and in
    /// OnBuyItemDown. OnItemIndexDown wraps it into 0 to SHIELD_SORT - 1, and opening the defence
    /// tab resets it to 0.
    /// </summary>
    private int CurrentShieldItemIndex;
    private int CurrentGrenadeItemIndex;

    // 关卡地点选择变量，方便实施关卡选择UI的按钮状态设置。
    private int LevelPlaceID = 1;

    /*------------------------------------------------*/
    void Start ()
    {
        // Until a place button is pressed, level numbers are computed for place 1 and
        // OnPlayLevelDown loads the first loading scene.
        LevelPlaceID = 1;
        // Stored data must be initialised before RefreshTopPara reads money and item counts from
        // it.
        GlobalDataManager.InitData(); // 初始化设置游戏数据

        // 当不是游戏场景时刷新顶部显示条数据
        // 如果在游戏场景会导致空指针
        if(!isIngame)
        {
            RefreshTopPara();
        }
        // 通知Android端场景加载
        SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.MainmenuScene);
    }

    void Update ()
    {
        // 添加返回游戏功能
        // 当主菜单按钮对象处于激活状态下，如果按下返回键时触发返回事件
        // 只有当Mainmenu.localScale.x == 1时代表主菜单处于激活状态
        // 通知Android端下面操作已经反馈到
        if(Mainmenu.localScale.x == 1 && Input.GetKeyDown(KeyCode.Escape))
        {
            // Only the Android side is notified here. No menu changes state in this method.
            SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.GetEscape);
        }
    }

    /**
     * @brief 初始化参数设置菜单
     * @remark 把存储的参数数据显示出来，其中包括 音乐、声音和敏感度参数
     * 其中音乐和声音参数同时改变音源对象和听众对象实现功能
     */
	public void InitOption()
    {
        // 显示游戏设置界面
        OptionMenu.SetActive(true);
        // 获得当前游戏音乐、声音和敏感度参数
        bool tempMusicPara = GlobalDataManager.GetGameData(DataType.Music) == 1;
        // Music and sound are stored as integers. Only 1 counts as on, so any other stored value
        // turns the toggle off.
        bool tempSoundPara = GlobalDataManager.GetGameData(DataType.SoundEffect) == 1;
        // Sensitivity has its own float getter and setter pair rather than the integer
        // GetGameData/SaveGameData used for the toggles.
        float tempSensivityPara = GlobalDataManager.GetGameDataSensivity(DataType.Sensitivity);
        // 设置设置面板上的参数
        MusicToggle.value = tempMusicPara;
        // The toggle values are assigned before the audio objects are changed. The audio changes
        // below come from the stored values, not from the toggles.
        SoundToggle.value = tempSoundPara;
        SensivitySlider.value = tempSensivityPara;
        // 当之前设置的参数为开启状态时，设置为激活状态
        // 否则取消激活状态
        if(tempMusicPara)
            GameObject.FindWithTag("AudioManager").GetComponent<AudioSource>().volume = 1.0f; // 激活声音来源组件
        else
            GameObject.FindWithTag("AudioManager").GetComponent<AudioSource>().volume = 0.0f; // 取消激活声音来源组件

        // Sound is cut by disabling the main camera's AudioListener, which silences everything
        // heard through that camera. Music only sets the volume of the AudioSource on the object
        // tagged AudioManager to 1 or 0.
        if (tempSoundPara)
            Camera.main.GetComponent<AudioListener>().enabled = true;
        else
            Camera.main.GetComponent<AudioListener>().enabled = false;  
    }

    /**
     * @brief 初始化关卡大地图选择界面的地点按钮
     * @remark 根据当前游戏模式，搜索数据文件，找出之前存储的最大关卡值
     * 根据最大关卡值来匹配地点按钮的状态，需要匹配的数据有
     * 地点01对应最大关卡为1 ~ 10；地点02对应最大关卡为11 ~ 20；地点03对应最大关卡为21 ~ 30;
     * 地点04对应最大关卡为31 ~ 40；地点05对应最大关卡为41 ~ 50；
     */
    private void InitPlaceBtn()
    {
        // 保证关卡按钮不为空
        if (!LevelPlaceBackBtn || !PlaceBtn_01 || !PlaceBtn_02 || !PlaceBtn_03 || !PlaceBtn_04 || !PlaceBtn_05)
        {
            // The method returns before reading any data, so the place buttons keep whatever state
            // they had before.
            Debug.LogError("UI初始化出错：关卡地点按钮对象为空！");
            return;
        }

        // 首先获得当前的MAX LEVEL
        GameMode level_mode = (GameMode)GlobalDataManager.GetGameData(DataType.GameMode);
        // 目前地点按钮都不执行解锁操作，如果玩家只要完成关卡，则所有地点都可以选择，因为只有关卡会发生解锁
        // 只有当地点按钮为解锁状态下才设置为可点击模式
        // If MaxLevel is below 1, even the first area is disabled.
        int MaxLevel = GlobalDataManager.GetLevelData(level_mode, true);

        // 通过匹配最大关卡来解锁按钮    关卡地点 - 关卡范围
        SetLevelPlaceButtonState(PlaceBtn_01, MaxLevel);     // 01 ~ 10
        // Each call chooses its threshold from the button's GameObject name, not from which field
        // it came from. For example, a MaxLevel of 15 unlocks PlaceBtn_01 and PlaceBtn_02 and
        // locks the other three. A MaxLevel of 41 or more unlocks all five.
        SetLevelPlaceButtonState(PlaceBtn_02, MaxLevel);     // 11 ~ 20
        SetLevelPlaceButtonState(PlaceBtn_03, MaxLevel);     // 21 ~ 30
        SetLevelPlaceButtonState(PlaceBtn_04, MaxLevel);     // 31 ~ 40
        SetLevelPlaceButtonState(PlaceBtn_05, MaxLevel);     // 41 ~ 50
        // 取消地点按钮背景的区域保持可点击
        LevelPlaceBackBtn.isEnabled = true;
        // MaxLevel is looked up for the mode that OnHuntModeDown or OnDefendModeDown has just
        // saved.
        Debug.Log("当前模式最大关卡为：" + MaxLevel);
        Debug.Log("初始化地点关卡按钮成功！");
    }

    /**
     * @brief 根据玩家解锁的最大关卡值来解锁对应的关卡地点按钮
     * @param btn  用于判断关卡范围的地点按钮对象
     * @param level 玩家解锁的最大关卡值
     * @remark 如果关卡值在地点按钮关卡范围内则该按钮解锁，否则不解除锁定
     * 迷雾森林 - 关卡范围01 ~ 10；亚马逊基地 - 关卡范围11 ~ 20；复活岛 - 关卡范围21 ~ 30；
     * 里约热内卢 - 关卡范围31 ~ 40；大阪 - 关卡范围41 ~ 50
     */
    private void SetLevelPlaceButtonState(UIButton btn, int level)
    {
        // The button starts locked, so a name outside the five cases stays disabled whatever the
        // level is.
        bool bUnlocked = false; // 用于确定地点按钮的状态的变量

        // Scene objects must be named exactly PlaceBtn_01 to PlaceBtn_05 for any of these cases to
        // match.
        switch (btn.name)
        {
            case "PlaceBtn_01": // 迷雾森林
                // The thresholds 1, 11, 21, 31 and 41 are the first level of each place's
                // ten-level range.
                if (level >= 1) // 最大关卡值超过1解锁按钮
                {
                    bUnlocked = true;
                }
                break;
            case "PlaceBtn_02": // 亚马逊基地
                if (level >= 11) // 最大关卡值超过11解锁按钮
                {
                    bUnlocked = true;
                }
                break;
            case "PlaceBtn_03": // 复活岛
                if (level >= 21) // 最大关卡值超过21解锁按钮
                {
                    bUnlocked = true;
                }
                break;
            case "PlaceBtn_04": // 里约热内卢
                if (level >= 31) // 最大关卡值超过31解锁按钮
                {
                    bUnlocked = true;
                }
                break;
            case "PlaceBtn_05": // 大阪
                if (level >= 41) // 最大关卡值超过41解锁按钮
                {
                    bUnlocked = true;
                }
                break;
        }
        // 解锁关卡地点按钮状态
        if (bUnlocked)
        {
            // Both isEnabled and the displayed state are set, so the button's input and its colour
            // agree.
            btn.isEnabled = true;
            btn.SetState(UIButtonColor.State.Normal, true);
        }
        else
        {
            // For locking, the Disabled colour is applied before input is turned off. For
            // unlocking, the reverse order is used.
            btn.SetState(UIButtonColor.State.Disabled, true);
            btn.isEnabled = false;
        }
    }

    /**
     * @brief 根据之前的关卡选择地点初始化关卡选择界面的按钮状态。
     * @remark 当玩家选择关卡地点后进入关卡选择界面时初始化界面的按钮状态。
     * 首先根据当前关卡地点编号LevelPlaceID来重新计算具体关卡范围值。
     * 然后判断最大关卡值来判断关卡地点按钮的状态。每个按钮的自动匹配值为其名称加上偏移值。
     * 该偏移值等于(LevelPlaceID - 1) * 10，该值对计算具体关卡范围起重要作用。
     * 下面的伪代码描述如下：
     * FOR 地点按钮  IN  关卡选择界面所有的地点按钮才
     *     IF 地点按钮.name + (LevelPlaceID - 1) * 10 > 最大关卡 THEN
     *         关卡选择按钮不解锁
     *     ELSE
     *         关卡选择按钮解锁
     */
    private void InitLevelButtonState()
    {
        // If any one of the ten buttons is missing, none of them is updated and the previous
        // labels stay.
        if (!LevelBtn_01 || !LevelBtn_02 || !LevelBtn_03 || !LevelBtn_04 || !LevelBtn_05 || !LevelBtn_06 || !LevelBtn_07 || !LevelBtn_08 || !LevelBtn_09 || !LevelBtn_10)
        {
            Debug.LogError("UI初始化出错：具体关卡选择按钮对象为空！");
            return;
        }

        // 首先获得当前的MAX LEVEL
        GameMode level_mode = (GameMode)GlobalDataManager.GetGameData(DataType.GameMode);
        // The true flag reads the highest unlocked level, the same value InitPlaceBtn uses.
        // OnLevelSelectBtnDown saves the chosen level with the false flag.
        int MaxLevel = GlobalDataManager.GetLevelData(level_mode, true);

        // Each call derives its level from the button's name and LevelPlaceID, so
        // OnLevelPlaceBtnDown must set LevelPlaceID before calling InitLevelButtonState.
        SetLevelSelectButtonState(LevelBtn_01, MaxLevel);
        SetLevelSelectButtonState(LevelBtn_02, MaxLevel);
        SetLevelSelectButtonState(LevelBtn_03, MaxLevel);
        SetLevelSelectButtonState(LevelBtn_04, MaxLevel);
        SetLevelSelectButtonState(LevelBtn_05, MaxLevel);
        SetLevelSelectButtonState(LevelBtn_06, MaxLevel);
        SetLevelSelectButtonState(LevelBtn_07, MaxLevel);
        SetLevelSelectButtonState(LevelBtn_08, MaxLevel);
        SetLevelSelectButtonState(LevelBtn_09, MaxLevel);
        SetLevelSelectButtonState(LevelBtn_10, MaxLevel);
    }

    /**
     * @brief 根据玩家解锁的最大关卡值设置对应的关卡选择按钮
     * @param btn  关卡选择按钮对象，按钮名称对应关卡
     * @param maxLevel 玩家解锁的最大关卡值
     * @remark 按钮的名称对应关卡，实质上按钮的btn.name + 10 * (LevelPlaceID - 1)为按钮对应的关卡值
     * 如果关卡值不大于最大关卡值，则关卡选择按钮应该解锁，否则不解锁关卡选择按钮。
     */
    private void SetLevelSelectButtonState(UIButton btn, int maxLevel)
    {
        // 初始化一个点击监听类型
        UIEventListener buttonListener = btn.gameObject.GetComponent<UIEventListener>();
        // The listener component is added only on the first visit and reused after that.
        if (!buttonListener)
        {
            buttonListener = btn.gameObject.AddComponent<UIEventListener>();
        }
        // 为其注册响应函数
        buttonListener.onClick -= OnLevelSelectBtnDown;
        // This method runs every time a place is opened. Removing the handler before adding it
        // keeps one subscription per button; otherwise a single click would save the level and
        // open the shop once per earlier visit.
        buttonListener.onClick += OnLevelSelectBtnDown;


        // Levels run 1 to 10 inside each place. For example, button "4" at LevelPlaceID 3 gives 4
        // + 20 = 24. The name must parse as an integer, or int.Parse throws a FormatException.
        string levelStr = "--";
        //             btn.name(1 ~ 10)           10 * (LevelPlaceID - 1)
        int currentLevelID = int.Parse(btn.name) + 10 * (LevelPlaceID - 1);

        // Equality unlocks too, so the highest unlocked level is playable. With maxLevel 22 at
        // place 3, buttons "1" and "2" show 21 and 22, and buttons "3" to "10" show "--".
        if (currentLevelID <= maxLevel)
        {
            levelStr = currentLevelID.ToString();
            btn.isEnabled = true;
            // The level number label must be the button's first child.
            btn.transform.GetChild(0).GetComponent<UILabel>().text = levelStr;
            btn.SetState(UIButtonColor.State.Normal, true); // 设置为可显示状态
        }
        else
        {
            levelStr = "--";
            btn.transform.GetChild(0).GetComponent<UILabel>().text = levelStr;
            btn.SetState(UIButtonColor.State.Disabled, true); // 设置为不可显示状态
            btn.isEnabled = false;
        }
    }

    /**
     * @brief 初始化商店界面
     * @remark 当进入商店界面后应该初始化商店界面中的按钮状态、武器参数。
     * 即应该调用RefreshUpgradeWeaponBtn()、RefreshWeaponPara()、RefreshPlayBtn()、
     * RefreshBuyButtonState()、RefreshItemBtnState()函数。
     * 武器的参数通过查找文件数据决定。
     */
    private void InitShop()
    {
        // 首先应该设置当前预览物品项目未武器项目里的第一把武器
        CurrentShopItemIndex = 0;
        // The indices are reset before the null check, so even a failed init leaves the shop on
        // the main weapon tab at weapon 0.
        CurrentWeaponItemIndex = 0;
        CurrentSuppliesItemIndex = 0;
        CurrentShieldItemIndex = 0;
        CurrentGrenadeItemIndex = 0;

        // 确保商店中的所有游戏对象不为空
        if (!MainWeaponBtn || !SubWeaponBtn || !SuppliesBtn || !ShieldBtn || !UpgradeDamageBtn || !UpgradeCapacityBtn || !UpgradeCritrateBtn || !UpgradeZoomBtn ||
            !PrevItemBtn || !NextItemBtn || !DamagePara || !CapacityPara || !CritratePara || !ZoomPara)
        {
            // The method returns before ParaContainer and every Refresh call, so the screen keeps
            // its previous contents.
            Debug.LogError("商店初始化出错：对象实例为空");
            return;
        }

        // 显示弹夹参数
        ParaContainer.SetActive(true);
        // RefreshBuyButtonState relies on CurrentShopItemIndex having just been set to 0, and it
        // also redraws the equipped weapon labels.
        RefreshTopPara();
        // 更新当前预览武器的晋升参数值
        RefreshUpgradeWeaponBtn();
        // 更新商店界面中的武器参数
        RefreshWeaponPara();
        // 刷新游戏开始按钮状态
        RefreshPlayBtn();
        // 更新购买按钮状态
        RefreshBuyButtonState();
        // 更新项目预览按钮状态
        RefreshItemBtnState();

        Debug.Log("商店初始化成功！");
    }

    /**
     * @brief 更新武器晋升按钮的参数值并设置等级条记
     * @remark 该函数主要通过当前预览的武器索引来匹配具体武器晋升数值并设置对应的晋升按钮。
     * 根据晋升等级参数来设置等级标记，等级标记的显示数量应与当前已经晋升武器的等级有关，
     * 如果武器相应属性已经晋升到最高等级，则反映在UI界面上所有的等级标志应该全部可见。
     * 否则，等级标志的可见数量应与晋升的属性参数等级有关。
     * @see GlobalDataManager.WeaponPara
     */
    private void RefreshUpgradeWeaponBtn()
    {
        string strText = "--";
        // The same index is cast to WeaponType for stored data and used directly as the first
        // index of WeaponPara. The enum order and the table rows must therefore line up.
        WeaponType weaponType = (WeaponType)CurrentWeaponItemIndex;
        int UpgradeData = 1; // 存储获得的数据
        
        // The supplies and defence refreshes hide these buttons, so they are shown again every
        // time a weapon is previewed.
        UpgradeDamageBtn.gameObject.SetActive(true);
        UpgradeCapacityBtn.gameObject.SetActive(true);
        UpgradeCritrateBtn.gameObject.SetActive(true);
        UpgradeZoomBtn.gameObject.SetActive(true);

        // 1 - 更新伤害晋升参数值
        UpgradeData = GlobalDataManager.GetWeaponData(weaponType, WeaponAttribute.Damage, true);
        // The flag true returns the attribute's current upgrade level, which is used as the third
        // WeaponPara index. The button's second child label shows that entry.
        strText = GlobalDataManager.WeaponPara[CurrentWeaponItemIndex, (int)WeaponAttribute.UpgradeDamage, UpgradeData].ToString();
        UpgradeDamageBtn.transform.GetChild(1).GetComponent<UILabel>().text = strText; // 设置为索引1对应的子游戏对象
        // 显示晋升等级标志
        for (int i = 0; i < UpgradeData; ++i)
        {
            // Marks 0 to level - 1 are shown. At level 2, marks 0 and 1 are visible.
            DamageLevelMarks[i].gameObject.SetActive(true);
        }
        // 隐藏等级标志
        for (int i = GlobalDataManager.LEVEL_AMOUNT - 2; i >= UpgradeData; --i)
        {
            // This loop counts down from LEVEL_AMOUNT - 2 and hides marks level to LEVEL_AMOUNT -
            // 2. At level 2 that is marks 2 onward. At the top level, LEVEL_AMOUNT - 1, the loop
            // body never runs and every mark stays visible.
            DamageLevelMarks[i].gameObject.SetActive(false);
        }

        // 2 - 更新弹夹晋升参数值
        UpgradeData = GlobalDataManager.GetWeaponData(weaponType, WeaponAttribute.Capacity, true);
        // Capacity repeats the damage pattern with the UpgreadeCapacity row.
        strText = GlobalDataManager.WeaponPara[CurrentWeaponItemIndex, (int)WeaponAttribute.UpgreadeCapacity, UpgradeData].ToString();
        UpgradeCapacityBtn.transform.GetChild(1).GetComponent<UILabel>().text = strText; // 设置为索引1对应的子游戏对象
        // 显示晋升等级标志
        for (int i = 0; i < UpgradeData; ++i)
        {
            CapacityLevelMarks[i].gameObject.SetActive(true);
        }
        // 隐藏等级标志
        for (int i = GlobalDataManager.LEVEL_AMOUNT - 2; i >= UpgradeData; --i)
        {
            CapacityLevelMarks[i].gameObject.SetActive(false);
        }

        // 3 - 更新暴击率晋升参数值
        UpgradeData = GlobalDataManager.GetWeaponData(weaponType, WeaponAttribute.CritRate, true);
        // Crit rate repeats the same pattern with its own row and marks.
        strText = GlobalDataManager.WeaponPara[CurrentWeaponItemIndex, (int)WeaponAttribute.UpgradeCritrate, UpgradeData].ToString();
        UpgradeCritrateBtn.transform.GetChild(1).GetComponent<UILabel>().text = strText; // 设置为索引1对应的子游戏对象
        // 显示晋升等级标志
        for (int i = 0; i < UpgradeData; ++i)
        {
            CritrateLevelMarks[i].gameObject.SetActive(true);
        }
        // 隐藏等级标志
        for (int i = GlobalDataManager.LEVEL_AMOUNT - 2 ; i >= UpgradeData; --i)
        {
            CritrateLevelMarks[i].gameObject.SetActive(false);
        }

        // 4 - 更新瞄准镜倍数晋升参数值
        UpgradeData = GlobalDataManager.GetWeaponData(weaponType, WeaponAttribute.Zoom, true);
        // Zoom repeats the same pattern with its own row and marks.
        strText = GlobalDataManager.WeaponPara[CurrentWeaponItemIndex, (int)WeaponAttribute.UpgradeZoom, UpgradeData].ToString();
        UpgradeZoomBtn.transform.GetChild(1).GetComponent<UILabel>().text = strText; // 设置为索引1对应的子游戏对象
        // 显示晋升等级标志
        for (int i = 0; i < UpgradeData; ++i)
        {
            ZoomLevelMarks[i].gameObject.SetActive(true);
        }
        // 隐藏等级标志
        for (int i = GlobalDataManager.LEVEL_AMOUNT - 2; i >= UpgradeData; --i)
        {
            ZoomLevelMarks[i].gameObject.SetActive(false);
        }                
    }

	/**
	 * @brief 更新武器参数并显示武器的预览模型
	 * @remark 当新武器被选中时，更新武思界面的参数文本和显示属性参数条，同时更新
	 * 武器预览的新武器。该函数首先通过在数据文件里比较当前武器的当前属性参数等级
	 * 的数据和最高武器的参数等级的值作比例计算，然后按比例设置参数属性条，最后更新
	 * 武器预览的模型。
	 * @see GlobalDataManager.WeaponPara
	 */
	private void RefreshWeaponPara()
    {
		string strText = "--";
		// CurrentWeaponItemIndex is kept within 0 to WEAPON_SORT - 1 by WrapIntValue, which keeps
		// the WeaponPara and WeaponObjects lookups inside their ranges.
		WeaponType weaponType = (WeaponType)CurrentWeaponItemIndex;
		int ResultData = 1;

        // 打开弹夹、准星和倍率标签
		CapacityPara.gameObject.SetActive(true);
		CritratePara.gameObject.SetActive(true);
		ZoomPara.gameObject.SetActive(true);

		// 1 - 更新属性参数伤害数据文本
		WeaponAttribute weaponAttribute = WeaponAttribute.Damage;
		// The current upgrade level selects which column of the attribute's WeaponPara row is
		// displayed.
		ResultData = GlobalDataManager.GetWeaponData(weaponType, weaponAttribute, true);
		strText = GlobalDataManager.WeaponPara[CurrentWeaponItemIndex, (int)weaponAttribute, ResultData].ToString();
		// Next, the bar is set to the current value over the value at level LEVEL_AMOUNT - 1. The
		// float cast avoids integer division: 30 over 60 gives 0.5 instead of 0.
		DamagePara.text = strText;
        // 更新属性参数伤害比例条
		DamageBar.value = (float)GlobalDataManager.WeaponPara[CurrentWeaponItemIndex, (int)weaponAttribute, ResultData] / GlobalDataManager.WeaponPara[CurrentWeaponItemIndex, (int)weaponAttribute, GlobalDataManager.LEVEL_AMOUNT - 1];
		
		// 2 - 更新属性参数容量数据文本
		weaponAttribute = WeaponAttribute.Capacity;
		// Capacity follows the same text and bar steps.
		ResultData = GlobalDataManager.GetWeaponData(weaponType, weaponAttribute, true);
		strText = GlobalDataManager.WeaponPara[CurrentWeaponItemIndex, (int)weaponAttribute, ResultData].ToString();
		CapacityPara.text = strText;
		// 更新属性参数容量比例条
		CapacityBar.value = (float)GlobalDataManager.WeaponPara[CurrentWeaponItemIndex, (int)weaponAttribute, ResultData] / GlobalDataManager.WeaponPara[CurrentWeaponItemIndex, (int)weaponAttribute, GlobalDataManager.LEVEL_AMOUNT - 1];
		
        // 3 - 更新属性参数暴击率数据文本
		weaponAttribute = WeaponAttribute.CritRate;
		// Crit rate follows the same text and bar steps.
		ResultData = GlobalDataManager.GetWeaponData(weaponType, weaponAttribute, true);
		strText = GlobalDataManager.WeaponPara[CurrentWeaponItemIndex, (int)weaponAttribute, ResultData].ToString();
		CritratePara.text = strText;
		// 更新属性参数暴击率比例条
		CritrateBar.value = (float)GlobalDataManager.WeaponPara[CurrentWeaponItemIndex, (int)weaponAttribute, ResultData] / GlobalDataManager.WeaponPara[CurrentWeaponItemIndex, (int)weaponAttribute, GlobalDataManager.LEVEL_AMOUNT - 1];
		
        // 4 - 更新属性参数瞄准镜倍率数据文本
		weaponAttribute = WeaponAttribute.Zoom;
		// Zoom follows the same text and bar steps.
		ResultData = GlobalDataManager.GetWeaponData(weaponType, weaponAttribute, true);
		strText = GlobalDataManager.WeaponPara[CurrentWeaponItemIndex, (int)weaponAttribute, ResultData].ToString();
		ZoomPara.text = strText;
		// 更新属性参数瞄准镜倍率比例条
		ZoomBar.value = (float)GlobalDataManager.WeaponPara[CurrentWeaponItemIndex, (int)weaponAttribute, ResultData] / GlobalDataManager.WeaponPara[CurrentWeaponItemIndex, (int)weaponAttribute, GlobalDataManager.LEVEL_AMOUNT - 1];

        // 隐藏补给品和防御品模型预览对象
        for (int ii = 0; ii < GlobalDataManager.SUPPLIES_SORT; ++ii)
        {
            // The loop bounds come from GlobalDataManager's counts, so each model array must be at
            // least that long.
            SuppliesObjects[ii].SetActive(false);
        }
        for (int ii = 0; ii < GlobalDataManager.SHIELD_SORT; ++ii)
        {
            ShieldObjects[ii].SetActive(false);
        }
        // 显示当前武器的预览模型
        for (int ii = 0; ii < GlobalDataManager.WEAPON_SORT; ++ii)
        {
            // Exactly one weapon model stays active, the one matching CurrentWeaponItemIndex, and
            // all supply and defence models are off.
            if (ii == CurrentWeaponItemIndex)
            {
                WeaponObjects[ii].SetActive(true);
            }
            else
            {
                WeaponObjects[ii].SetActive(false);
            }
        }

        // 更新当前武器的价格
        PriceLabel.text = "$" + GlobalDataManager.WeaponPrice[CurrentWeaponItemIndex].ToString();
    }

	/**
	 * @brief 更新补给品参数及预览模型
	 * @remark 该函数主要是更新补给品显示界面，当切换到补给品项目预览按钮时，应该刷新界面上与
	 * 当前补给品相关的内容。包括参数值和预览模型界面。该函数首先取消所有晋升按钮的显示，无论
	 * 补给品的晋升等级处于什么状态下；然后取消武器和防御品预览模型对象，保留当前补给品预览模型
	 * 对象；最后更新补给品价格。
	 */
	private void RefreshSuppliesPara()
    {
        // 关闭所有的武器属性提升按钮
        UpgradeDamageBtn.gameObject.SetActive(false);
        // The upgrade buttons are hidden whatever the item's state, because only weapons can be
        // upgraded. OnWeaponItemDown hides ParaContainer separately.
        UpgradeCapacityBtn.gameObject.SetActive(false);
        UpgradeCritrateBtn.gameObject.SetActive(false);
        UpgradeZoomBtn.gameObject.SetActive(false);

        // 关闭武器参数条目显示
        CapacityPara.gameObject.SetActive(false);
        CritratePara.gameObject.SetActive(false);
        ZoomPara.gameObject.SetActive(false);

        // 更新补给品参数
		// 改变此参数可以改变大救火包的恢复值
		DamagePara.text = GlobalDataManager.HealValue.ToString();

        // 隐藏武器和防御品预览模型对象
        for (int ii = 0; ii < GlobalDataManager.WEAPON_SORT; ++ii)
        {
            // Weapon and defence models are switched off so that only the supply model remains
            // visible.
            WeaponObjects[ii].SetActive(false);
        }
        for (int ii = 0; ii < GlobalDataManager.SHIELD_SORT; ++ii)
        {
            ShieldObjects[ii].SetActive(false);
        }
        // 显示补给品预览模型对象
        for (int ii = 0; ii < GlobalDataManager.SUPPLIES_SORT; ++ii)
        {
            // Only the model at CurrentSuppliesItemIndex is shown.
            if (ii == CurrentSuppliesItemIndex)
            {
                SuppliesObjects[ii].SetActive(true);
            }
            else
            {
                SuppliesObjects[ii].SetActive(false);
            }
        }
        
        // 更新补给品价格
        PriceLabel.text = "$" + GlobalDataManager.SuppliesPrice.ToString();
    }

	/**
	 * @brief 更新防御品参数和预览模型
	 * @remark 该函数主要是更新防御品显示界面，当切换到防御品项目预览按钮时，应该刷新界面上与
	 * 当前防御品相关的内容。包括参数值和预览模型界面。该函数首先取消所有晋升按钮的显示，无论
	 * 防御品的晋升等级处于什么状态下；然后取消武器和补给品预览模型对象，保留当前防御品预览模型
	 * 对象。
	 */
	private void RefreshShieldPara()
    {
        // 关闭所有的属性提升按钮
        UpgradeDamageBtn.gameObject.SetActive(false);
        // Like the supplies tab, the defence tab shows no upgrade buttons and only the first
        // parameter label.
        UpgradeCapacityBtn.gameObject.SetActive(false);
        UpgradeCritrateBtn.gameObject.SetActive(false);
        UpgradeZoomBtn.gameObject.SetActive(false);        

        // 关闭武器参数条目显示
        CapacityPara.gameObject.SetActive(false);
        CritratePara.gameObject.SetActive(false);
        ZoomPara.gameObject.SetActive(false);

        // An index other than 0 or 1 leaves the value as "--".
        string strText = "--";

        // 更新防御品参数
        switch (CurrentShieldItemIndex)
        {
            case 0: // 盾牌
                // The shield value is shown as a count with a " Times" suffix.
                strText = GlobalDataManager.DefendTimes.ToString() + " Times";

                break;
            case 1: // 手雷
                // The grenade is shown by its damage value.
                strText = GlobalDataManager.GrenadeDamage.ToString();
                break;
        }
                       
        // 更新防御品参数
        DamagePara.text = strText;
        // ShieldPrice is indexed by the same CurrentShieldItemIndex, so its order must match
        // ShieldObjects: shield first, then grenade.
        PriceLabel.text = "$" + GlobalDataManager.ShieldPrice[CurrentShieldItemIndex].ToString();

        // 关闭武器和补给品模型预览对象
        for (int ii = 0; ii < GlobalDataManager.WEAPON_SORT; ++ii)
        {
            WeaponObjects[ii].SetActive(false);
        }
        for (int ii = 0; ii < GlobalDataManager.SUPPLIES_SORT; ++ii)
        {
            SuppliesObjects[ii].SetActive(false);
        }
        // 显示防御品预览模型
        for (int ii = 0; ii < GlobalDataManager.SHIELD_SORT; ++ii )
        {
            // Only the model at CurrentShieldItemIndex is shown.
            if (ii == CurrentShieldItemIndex)
            {
                ShieldObjects[ii].SetActive(true);
            }
            else
            {
                ShieldObjects[ii].SetActive(false);
            }
        }
    }

    /**
     * @brief 更新UI界面的上方状态显示条
     * @remark 在相应的游戏对象不为空的情况下，刷新上方显示条。
     * 其中包括，玩家所拥有的当前金钱值、补给品价值、手雷数量和防御品数量。
     */
    private void RefreshTopPara()
    {
        // If any label is missing, none is updated. Start skips this call entirely in the battle
        // scene.
        if (!MoneyPara || !SuppliesPara || !GrenadePara || !ShieldPara)
        {
            Debug.LogError("刷新玩家装备参数出错：实例对象为空！");
            return;
        }

        // Each label shows the raw stored integer: money, then heal, grenade and shield counts.
        MoneyPara.text = GlobalDataManager.GetGameData(DataType.Money).ToString();
        SuppliesPara.text = GlobalDataManager.GetGameData(DataType.HealNumber).ToString();
        GrenadePara.text = GlobalDataManager.GetGameData(DataType.GrenadeNumber).ToString();
        ShieldPara.text = GlobalDataManager.GetGameData(DataType.ShieldNumber).ToString();
    }

    /**
     * @brief 更新购买或装备项目的按钮状态
     * @remark 当选择补给品或防御品预览项目时，补给品或防御品的状态不会发生变化，为购买按钮状态；
     * 当选择执行武器预览项目的状态可能会改变，包括：Buy、Equipe和UnEquip三种状态，且Equipe和UnEquip
     * 两种状态只有在当前相应的武器已经购买后才会显示，否则显示Buy按钮状态按钮。
     */
    private void RefreshBuyButtonState()
    {
        switch (CurrentShopItemIndex)
        {
            case 0: // 主武器和副武器选项
            case 1:
                if (CurrentShopItemIndex == 0 || CurrentShopItemIndex == 1)
                {
                    // The flag true reads whether the weapon is bought. The later call with false
                    // reads whether it is equipped. Both are stored as 1 for yes.
                    bool bBought = GlobalDataManager.GetWeaponData((WeaponType)CurrentWeaponItemIndex, true) == 1;

                    // A weapon that has not been bought always shows "Buy", whatever its equipped
                    // flag says.
                    if (bBought) // 已购买当前武器
                    {
                        bool bEquiped = GlobalDataManager.GetWeaponData((WeaponType)CurrentWeaponItemIndex, false) == 1;

                        if (!bEquiped) // 未装备
                        {
                            // A weapon that is bought but not equipped offers equipping.
                            BuyOrEquipeBtn.transform.GetChild(0).GetComponent<UILabel>().text = "Equipe";
                        }
                        else
                        {
                            // A weapon that is bought and equipped offers unequipping.
                            BuyOrEquipeBtn.transform.GetChild(0).GetComponent<UILabel>().text = "UnEquipe";
                        }
                    }
                    else // 未购买当前武器
                    {
                        BuyOrEquipeBtn.transform.GetChild(0).GetComponent<UILabel>().text = "Buy";
                    }
                }
                break;
            // The supplies and defence tabs always show "Buy", so OnBuyItemDown only ever buys on
            // those tabs.
            case 2: // 补给品选项
                // 从到处都可以购买该项目，所以不需要任何条件判定
                    BuyOrEquipeBtn.transform.GetChild(0).GetComponent<UILabel>().text = "Buy";
                break;
            case 3: // 防御品选项
                    BuyOrEquipeBtn.transform.GetChild(0).GetComponent<UILabel>().text = "Buy";
                break;
        }
        // The slot labels are redrawn here, so every caller of this method also picks up equip and
        // unequip changes.
        RefreshMainAndSubWeaponLabel();
    }

    /**
     * @brief 更新预览物品按钮
     * @remark 将选择的预览物品设置为按下状态，同时取消其他的预览按钮。
     */
    private void RefreshItemBtnState()
    {
        Debug.Log("刷新商店按钮选项！");
        switch (CurrentShopItemIndex)
        {
            case 0: // 主武器选项
                // The current tab is drawn Pressed and the other three Normal. A
                // CurrentShopItemIndex outside 0 to 3 leaves all four unchanged.
                MainWeaponBtn.SetState(UIButtonColor.State.Pressed, true);
                SubWeaponBtn.SetState(UIButtonColor.State.Normal, true);
                SuppliesBtn.SetState(UIButtonColor.State.Normal, true);
                ShieldBtn.SetState(UIButtonColor.State.Normal, true);
                break;
            case 1: // 副武器选项
                MainWeaponBtn.SetState(UIButtonColor.State.Normal, true);
                SubWeaponBtn.SetState(UIButtonColor.State.Pressed, true);
                SuppliesBtn.SetState(UIButtonColor.State.Normal, true);
                ShieldBtn.SetState(UIButtonColor.State.Normal, true);
                break;
            case 2: // 补给品选项
                MainWeaponBtn.SetState(UIButtonColor.State.Normal, true);
                SubWeaponBtn.SetState(UIButtonColor.State.Normal, true);
                SuppliesBtn.SetState(UIButtonColor.State.Pressed, true);
                ShieldBtn.SetState(UIButtonColor.State.Normal, true);
                break;
            case 3: // 防御品选项
                MainWeaponBtn.SetState(UIButtonColor.State.Normal, true);
                SubWeaponBtn.SetState(UIButtonColor.State.Normal, true);
                SuppliesBtn.SetState(UIButtonColor.State.Normal, true);
                ShieldBtn.SetState(UIButtonColor.State.Pressed, true);
                break;
        }
    }

    // 更新主武器和副武器显示标签
    public void RefreshMainAndSubWeaponLabel()
    {
        // The stored slot value is shown by name. Values 7 to 13 give the same names as 0 to 6, -1
        // shows "None", and any other value leaves the previous text.
        int MainIndex = GlobalDataManager.GetGameData(DataType.EquipeMainWeapon);

        switch (MainIndex)
        {
            case 0:
                mainWeaponLabel.text = "M1911";
                break;
            case 1:
                mainWeaponLabel.text = "Shutgun";
                break;
            case 2:
                mainWeaponLabel.text = "MP5";
                break;
            case 3:
                mainWeaponLabel.text = "AK47";
                break;
            case 4:
                mainWeaponLabel.text = "M4";
                break;
            case 5:
                mainWeaponLabel.text = "Sniper1";
                break;
            case 6:
                mainWeaponLabel.text = "Sniper2";
                break;
            case 7:
                mainWeaponLabel.text = "M1911";
                break;
            case 8:
                mainWeaponLabel.text = "Shutgun";
                break;
            case 9:
                mainWeaponLabel.text = "MP5";
                break;
            case 10:
                mainWeaponLabel.text = "AK47";
                break;
            case 11:
                mainWeaponLabel.text = "M4";
                break;
            case 12:
                mainWeaponLabel.text = "Sniper1";
                break;
            case 13:
                mainWeaponLabel.text = "Sniper2";
                break;
            case -1:
                mainWeaponLabel.text = "None";
                break;
        }

        // The sub slot is decoded with the same table as the main slot.
        int SubIndex = GlobalDataManager.GetGameData(DataType.EquipeSubWeapon);

        switch (SubIndex)
        {
            case 0:
                subWeaponLabel.text = "M1911";
                break;
            case 1:
                subWeaponLabel.text = "Shutgun";
                break;
            case 2:
                subWeaponLabel.text = "MP5";
                break;
            case 3:
                subWeaponLabel.text = "AK47";
                break;
            case 4:
                subWeaponLabel.text = "M4";
                break;
            case 5:
                subWeaponLabel.text = "Sniper1";
                break;
            case 6:
                subWeaponLabel.text = "Sniper2";
                break;
            case 7:
                subWeaponLabel.text = "M1911";
                break;
            case 8:
                subWeaponLabel.text = "Shutgun";
                break;
            case 9:
                subWeaponLabel.text = "MP5";
                break;
            case 10:
                subWeaponLabel.text = "AK47";
                break;
            case 11:
                subWeaponLabel.text = "M4";
                break;
            case 12:
                subWeaponLabel.text = "Sniper1";
                break;
            case 13:
                subWeaponLabel.text = "Sniper2";
                break;
            case -1:
                subWeaponLabel.text = "None";
                break;
        }
    }

    /**
     * @brief 当某预览武器按钮对象被按下时触发的响应。
     * @param itemBtn 触发事件的对象
     * @remark 当武器项目、补给品项目和防御品项目被按下时，会产生不同的响应，当武器项目被按下时则
     * 更新武器的参数和预览模型，否则更新相应项目的参数和预览模型，无论怎样，只有商店界面显示的
     * 情况下事件才被触发。当按下武器预览按钮并进入商店界面时，默认第一个预览的武器为M1911。
     */
    public void OnWeaponItemDown(GameObject itemBtn)
    {
        // A null sender does nothing, not even the button refreshes.
        if (itemBtn)
        {
            // 根据按钮名称不同匹配相应的项目
            // 左边为游戏对象名，具体定义见Unity 
            switch (itemBtn.name)
            {
                case "main_weapon_item":
                    // The main and sub tabs share CurrentWeaponItemIndex, so switching between
                    // them keeps the same previewed weapon.
                    CurrentShopItemIndex = 0;
                    ParaContainer.SetActive(true);  // 显示武器弹夹参数  
                    RefreshUpgradeWeaponBtn();
                    RefreshWeaponPara();
                    break;
                case "sub_weapon_item":
                    CurrentShopItemIndex = 1;
                    ParaContainer.SetActive(true);  // 显示武器弹夹参数  
                    RefreshUpgradeWeaponBtn();
                    RefreshWeaponPara();
                    break;
                case "supplies_item":
                    CurrentShopItemIndex = 2;
                    // The supplies tab keeps its index, unlike the defence tab below, which resets
                    // to the shield.
                    RefreshSuppliesPara();
                    ParaContainer.SetActive(false); // 关闭武器弹夹参数
                    break;
                case "shield_item":
                    CurrentShopItemIndex = 3;
                    ParaContainer.SetActive(false); // 关闭武器弹夹参数
                    // The defence tab always opens on index 0, the shield.
                    CurrentShieldItemIndex = 0;
                    RefreshShieldPara();
                    break;
                case "weapon":
                    // InitShop resets every index and redraws everything before the two refreshes
                    // below run again.
                    InitShop();
                    break;
                default:
                    // An unknown name changes no index but still reaches the refreshes.
                    Debug.LogError("错误：无效的商店按钮选项！");
                    break;
            }
            // 刷新购买按钮状态
            RefreshItemBtnState();
            // Both refreshes run for every case, so the tab highlight and the buy label follow the
            // new selection.
            RefreshBuyButtonState();
        }
    }   

    /**
     * @brief 按下设置按钮时的响应函数
     */
    public void OnOptionDown()
    {
        // 发送按钮按钮被按下
        // 一个场景的结束
        SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.OptionBtn);
        // The settings panel is filled between the two Android messages: the option button report
        // before it and the option scene report after.
        InitOption();
        // 一个新场景的开始
        SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.OptionScene);
    }

    /**
     * @brief 实现游戏场景显示停顿的协程函数
     * @param deltaTime 停顿时间，以秒为单位计数
     * @return 返回协程实例化类型，如果不实现该类型则会编译报错
     */
    IEnumerator ShowOption(float deltaTime)
    {
        yield return new WaitForSeconds(deltaTime);
        InitOption();
    }

    /**
     * @brief 按下设置菜单中返回按钮时的响应
     */
	public void OnOptionBackDown()
    {
        // 通知Android接收到按钮事件
        SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.BackBtn);
        // 当返回主菜单时隐藏设置菜单
        OptionMenu.SetActive(false);
        // 通知Android主菜单场景开始显示
        SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.MainmenuScene);
    }

    /**
     * @brief 该函数为商店预览物品项目的左右按钮响应函数
     * @param btn 预览物品项目的左右按钮对象，具体左右按钮名称事先定义
     * @remark 左右按钮的不同实质上仅代表复杂变量的变化幅度和方向不同；
     * 例如，当左边按钮被按下时，需要使变量减少；
     * 而右边按钮别按下时，变量需要增加。该函数分支情况依次还有变量的类型有关，
     * 其中变量类型主要指当前预览物品项目的类型，包括主武器、副武器项目和防御品项目。
     */
    public void OnItemIndexDown(GameObject btn)
    {        
        // A null sender does nothing.
        if (btn)
        {
            switch (btn.name)
            {
                // 向前预览按钮
                case "prev":
                    // On the weapon tabs the weapon index is stepped. The supplies tab, 2, has no
                    // branch, so prev and next only redraw the buttons there.
                    if (CurrentShopItemIndex == 0 || CurrentShopItemIndex == 1)
                    {
                        CurrentWeaponItemIndex--;
                        // Stepping back from 0 gives -1, which WrapIntValue turns into WEAPON_SORT
                        // - 1.
                        WrapIntValue(ref CurrentWeaponItemIndex, 0, GlobalDataManager.WEAPON_SORT - 1);
                        RefreshUpgradeWeaponBtn();
                        RefreshWeaponPara();
                    }
                    else if (CurrentShopItemIndex == 3)
                    {
                        // Stepping back from the shield, 0, lands on the last defence item.
                        CurrentShieldItemIndex--;
                        WrapIntValue(ref CurrentShieldItemIndex, 0, GlobalDataManager.SHIELD_SORT - 1);
                        RefreshShieldPara();
                    }
                    break;
                case "next":
                     if (CurrentShopItemIndex == 0 || CurrentShopItemIndex == 1)
                    {
                        // Stepping past WEAPON_SORT - 1 wraps to 0.
                        CurrentWeaponItemIndex++;
                        WrapIntValue(ref CurrentWeaponItemIndex, 0, GlobalDataManager.WEAPON_SORT - 1);
                        RefreshUpgradeWeaponBtn();
                        RefreshWeaponPara();
                    }
                    else if (CurrentShopItemIndex == 3)
                    {
                        // Stepping forward from the last defence item wraps to the shield.
                        CurrentShieldItemIndex++;
                        WrapIntValue(ref CurrentShieldItemIndex, 0, GlobalDataManager.SHIELD_SORT - 1);
                        RefreshShieldPara();
                    }
                    break;
                default:
                    break;
            }          
            // These run even for an unknown button name, leaving selection unchanged but redrawn.
            RefreshItemBtnState();
            RefreshBuyButtonState();
        }
    }

    /**
     * @brief 当按下购买或装备按钮时的响应
     * @remark 当按下购买(Buy)、装备(Equipe)或脱装备(UnEquipe)的状态下被激活；
     * 当按下购买时激活购买事件函数响应，通过匹配当前的商店预览物品项目执行不同购买类型
     * 的响应，而补给品按钮和防御品按钮每次购买数量固定，但需要消耗玩家拥有的金钱；
     * 若作用武器预览物品项目时，首先匹配该按钮的状态，如果为购买状态则执行购买函数
     * 响应，如果为装备状态则保存当前预览的武器为主武器或副武器，如果为脱装备状态则
     * 取消对应的装备。点击装备和脱装备按钮的响应与购买不同，不需要玩家消耗金钱。
     */
    public void OnBuyItemDown()
    {
        // Android端需要将购买按钮置为无效状态显示
        SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.BuyBtn);

        // The action is chosen from the label RefreshBuyButtonState last wrote, not from stored
        // bought or equipped flags.
        string strText = BuyOrEquipeBtn.transform.GetChild(0).GetComponent<UILabel>().text;
        // Money is read once. Each buying branch subtracts from this copy and saves the new total.
        int moneyValue = GlobalDataManager.GetGameData(DataType.Money);
        int Price = 0;
        switch (CurrentShopItemIndex)
        {
            case 0: // 主武器按钮选项
                // If money covers the price, for example 500 against 300, the balance saved is 200
                // and the bought flag is set to 1. If it falls short, nothing is saved, but the
                // refreshes below still run.
                if (strText == "Buy") // 购买主武器
                {
                    Price = GlobalDataManager.WeaponPrice[CurrentWeaponItemIndex];
                    if (moneyValue >= Price)
                    {                        
                        // 扣除购买需要价值
                        moneyValue -= Price;
                        GlobalDataManager.SaveGameData(DataType.Money, moneyValue);                                                    
                        // 设置已购买状态
                        GlobalDataManager.SaveWeaponData((WeaponType)CurrentWeaponItemIndex, 1, true);
                    }
                }
                else if (strText == "Equipe") // 装备主武器
                {   
                     // This stores the weapon index in the main slot and sets the weapon's
                     // equipped flag. The sub slot is not touched.
                     GlobalDataManager.SaveGameData(DataType.EquipeMainWeapon, CurrentWeaponItemIndex);
                     // 既然之前已经设置主武器的购买属性，那么花费资金的操作在这里就没必要了
                     // 设置武器装备状态
                     GlobalDataManager.SaveWeaponData((WeaponType)CurrentWeaponItemIndex, 1, false);
                     
                }
                else if (strText == "UnEquipe") // 脱装备主武器
                {
                    // Unequipping writes -1 to the slot that holds the weapon, which is the sub
                    // slot for a sub weapon previewed here. RefreshMainAndSubWeaponLabel shows -1 as
                    // "None", and OnPlayLevelDown treats -1 in both slots as no weapon.
                    GlobalDataManager.SaveGameData(GlobalDataManager.GetGameData(DataType.EquipeSubWeapon) == CurrentWeaponItemIndex ? DataType.EquipeSubWeapon : DataType.EquipeMainWeapon, -1);
                    // The weapon's equipped flag is cleared whichever slot was emptied.
                    GlobalDataManager.SaveWeaponData((WeaponType)CurrentWeaponItemIndex, 0, false);
                }
                break;
            case 1: // 副武器按钮选项
                if (strText == "Buy") // 购买副武器
                {                   
                    // Buying from the sub tab uses the same price table and bought flag as the
                    // main tab.
                    Price = GlobalDataManager.WeaponPrice[CurrentWeaponItemIndex];
                    if (moneyValue >= Price)
                    {
                        // 扣除购买需要价值
                        moneyValue -= Price;
                        GlobalDataManager.SaveGameData(DataType.Money, moneyValue);
                        // 设置已购买状态
                        GlobalDataManager.SaveWeaponData((WeaponType)CurrentWeaponItemIndex, 1, true);
                    }
                }
                else if (strText == "Equipe") // 装备副武器
                {   
                   // This stores the weapon index in the sub slot and sets the equipped flag. The
                   // main slot is not touched.
                   GlobalDataManager.SaveGameData(DataType.EquipeSubWeapon, CurrentWeaponItemIndex);
                   // 既然之前已经设置副武器的购买属性，那么花费资金的操作在这里就没必要了
                   // 设置武器装备状态
                   GlobalDataManager.SaveWeaponData((WeaponType)CurrentWeaponItemIndex, 1, false);
                }
                else if (strText == "UnEquipe") // 脱装备副武器
                {
                    // This mirrors the main tab's rule: the main slot is cleared if it holds this
                    // weapon, and otherwise the sub slot is.
                    GlobalDataManager.SaveGameData(GlobalDataManager.GetGameData(DataType.EquipeMainWeapon) == CurrentWeaponItemIndex ? DataType.EquipeMainWeapon : DataType.EquipeSubWeapon, -1);
                    GlobalDataManager.SaveWeaponData((WeaponType)CurrentWeaponItemIndex, 0, false);
                }
                break;
            case 2: // 补给品按钮选项
                // Supplies have a single price. Each purchase adds exactly one to HealNumber.
                Price = GlobalDataManager.SuppliesPrice;
                if (moneyValue >= Price)
                {
                    // 扣除购买需要价值                  
                    moneyValue -= Price;
                    int Number = GlobalDataManager.GetGameData(DataType.HealNumber);
                    GlobalDataManager.SaveGameData(DataType.Money, moneyValue);
                    GlobalDataManager.SaveGameData(DataType.HealNumber, Number + 1);
                }
                break;
            case 3: // 防御品按钮选项
                // The price is taken from ShieldPrice using the previewed item's index.
                Price = GlobalDataManager.ShieldPrice[CurrentShieldItemIndex];
                if (moneyValue >= Price)
                {
                    // 扣除购买需要价值
                    moneyValue -= Price;
                    // Index 0 adds one shield. Any other index adds one grenade.
                    if (CurrentShieldItemIndex == 0)
                    {
                        int Number = GlobalDataManager.GetGameData(DataType.ShieldNumber);
                        GlobalDataManager.SaveGameData(DataType.ShieldNumber, Number + 1);
                    }
                    else
                    {
                        int Number = GlobalDataManager.GetGameData(DataType.GrenadeNumber);
                        GlobalDataManager.SaveGameData(DataType.GrenadeNumber, Number + 1);
                    }                  
                    // On this tab the money is saved after the item count. On the supplies tab it
                    // is saved before.
                    GlobalDataManager.SaveGameData(DataType.Money, moneyValue);  
                }
                break;
        }
        // 购买或装备相应物品后应该刷新商店界面，购买或装备按钮、装备参数的显示等。
        RefreshBuyButtonState();
        // 刷新玩家装备参数
        RefreshTopPara();
        // 更新预览项目按钮状态
        RefreshItemBtnState();
        // 刷新游戏开始按钮状态
        RefreshPlayBtn();
    }

    /**
     * @brief 按下武器预览参数界面上的武器晋升按钮时的响应
     * @param btn 晋升按钮对象
     * @remark 每个武器预览界面上有四个按钮对象分别对应武器的四个属性，即伤害、弹容量、暴击率和瞄准镜倍率属性。其中，
     * btn.name表示武器晋升的属性类型，该名称的定义都在Unity中定义的。如果当前预览的武器已经首先购买，在满足条件
     * (当前晋升属性没有达到最高级、消耗玩家费用足够)的情况下则按下晋升按钮有响应。
     * @see GlobalDataManager.WeaponPara
     */
    public void OnUpgradeWeaponDown(GameObject btn)
    {
        // 属性晋升参数设置
        WeaponAttribute weaponAttribute;
        // A name outside the four cases upgrades Damage.
        switch (btn.name)
        {
            case "damage":      // 伤害晋升
                weaponAttribute = WeaponAttribute.Damage;
                break;
            case "capacity":    // 弹容量晋升
                weaponAttribute = WeaponAttribute.Capacity;
                break;
            case "critrate":    // 暴击率晋升
                weaponAttribute = WeaponAttribute.CritRate;
                break;
            case "zoom":        // 瞄准镜倍率晋升
                weaponAttribute = WeaponAttribute.Zoom;
                break;
            default:            // 默认属性晋升
                weaponAttribute = WeaponAttribute.Damage;
                break;
        }

        // 只有在该武器已经购买情况下操作有效
        bool bBought = GlobalDataManager.GetWeaponData((WeaponType)CurrentWeaponItemIndex, true) == 1;
        // Upgrades for a weapon that has not been bought are ignored, with no message.
        if (!bBought)
        {
            return;
        }

        // 获得当前玩家拥有费用值
        int moneyValue = GlobalDataManager.GetGameData(DataType.Money);

        // 首先获得当前武器预览项目中选择武器的当前属性等级值。
        // 与此同时也获得被选择属性应该晋升的价格。
        int LevelData = GlobalDataManager.GetWeaponData((WeaponType)CurrentWeaponItemIndex, 
            weaponAttribute, true);

        // The price row is the attribute's index plus four, and the column is the current level.
        // At level 2, the price comes from column 2 of that row.
        int Price = GlobalDataManager.WeaponPara[CurrentWeaponItemIndex, (int)(weaponAttribute + 4), LevelData];

        // 当玩家拥有的费用不低于属性晋升的价格且相应属性参数未达到最高级时晋升属性等级
        if (moneyValue >= Price && LevelData < GlobalDataManager.LEVEL_AMOUNT - 1)
        {
            // 首先扣除需要晋升费用
            moneyValue -= Price;
            // The balance is saved before the level is raised, and the upgrade only happens when
            // both the money and the level-cap checks pass.
            GlobalDataManager.SaveGameData(DataType.Money, moneyValue);


            // 晋升武器属性
            GlobalDataManager.SaveWeaponData((WeaponType)CurrentWeaponItemIndex, weaponAttribute, LevelData + 1, true);
            // The new level is saved with the true flag, and the attribute value from WeaponPara
            // at that new level is saved with false. Level 2 becomes 3 and stores WeaponPara at
            // column 3.
            GlobalDataManager.SaveWeaponData((WeaponType)CurrentWeaponItemIndex, weaponAttribute, GlobalDataManager.WeaponPara[CurrentWeaponItemIndex, (int)weaponAttribute, LevelData + 1], false);

            // 更新玩家费用显示条
            RefreshTopPara();
            // 更新对应属性晋升按钮状态（为了能持续晋升）以及武器参数属性值
            RefreshUpgradeWeaponBtn();
            // The upgrade buttons and stats are redrawn straight away, so the next press reads the
            // new level and price.
            RefreshWeaponPara();
            // 预览按钮选择的都是当前武器
            RefreshItemBtnState();
        }
    }
    
    /**
     * @brief 按下武器按钮时初始化设置武器商店界面
     */
    public void OnWeaponDown()
    {
        // 通知Android界面开始显示
        SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.WeaponBtn);
        // 初始化商店界面所有商店项目按钮状态
        InitShop();
        // 通知Android界面已经显示
        SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.ShopScene);
    }
    // 点击评分按钮
    public void OnRateDown()
    {
        // Only the press is reported; nothing in the scene changes here.
        SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.RateBtn);
    }



    /**
     * @brief 按下主菜单中的开始游戏按钮时的响应函数
     */
    public void OnPlayModeDown()
    {
        // Only the two Android messages are sent. The mode screen itself is not set up here.
        SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.PlayBtn);
        // 通知Android界面开始显示
        SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.ModeScene);
    }

    /**
     * @brief 按下装备商店菜单界面中的返回按钮时的响应函数
     * @remark 当点击返回按钮时，隐藏装备商店界面上的所有预览物品，同时返回主菜单显示
     */
    public void OnBackDown()
    {
        // Every preview model in all three arrays is switched off when leaving the shop.
        SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.BackBtn);
        // 关闭武器模型预览      
        for (int ii = 0; ii < GlobalDataManager.WEAPON_SORT; ++ii)
        {
            WeaponObjects[ii].SetActive(false);
        }
        // 关闭补给品模型预览             
        for (int ii = 0; ii < GlobalDataManager.SUPPLIES_SORT; ++ii)
        {
            SuppliesObjects[ii].SetActive(false);
        }
        // 关闭防御品模型预览         
        for (int ii = 0; ii < GlobalDataManager.SHIELD_SORT; ++ii)
        {
            ShieldObjects[ii].SetActive(false);
        }
        // 通知Android界面开始显示
        SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.MainmenuScene);
    }

    /**
     * @brief 按下模式选择界面中的返回按钮时的响应函数
     * @remark 当点击返回按钮时，通知Android返回主菜单
     */
    public void OnModeBackDown()
    {
        // Two messages are sent: the back press, then the main menu scene.
        SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.BackBtn);
        SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.MainmenuScene);
    }

    /**
     * @brief 按下模式选择界面中的狩猎模式按钮时的响应函数
     * @remark 当点击狩猎模式按钮时，存储游戏模式并初始化关卡地点选择界面
     */
    public void OnHuntModeDown()
    {
        // 通知Android界面应该显示的游戏模式
        SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.ModeBtn);
        // 存储当前的游戏模式
        // Mode is stored as 0 for hunt and 1 for defend. It must be saved before InitPlaceBtn,
        // which reads the mode back to find the highest unlocked level.
        GlobalDataManager.SaveGameData(DataType.GameMode, (int)GameMode.HuntMode); // 0代表当前模式为狩猎模式，1为守护模式

        // The mode was saved just above, so InitPlaceBtn reads the hunt mode's highest level.
        Debug.Log("当前游戏模式为 : 狩猎模式!");
        // 初始化关卡地点选择按钮
        InitPlaceBtn();
        SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.LevelScene);
    }

    /**
     * @brief 按下模式选择界面中的守护模式按钮时的响应函数
     * @remark 当点击守护模式按钮时，存储游戏模式并初始化关卡地点选择界面
     */
    public void OnDefendModeDown()
    {
        // 通知Android界面应该显示的游戏模式
        SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.ModeBtn);
        // 存储当前的游戏模式
        GlobalDataManager.SaveGameData(DataType.GameMode, (int)GameMode.DefendMode); // 0代表当前模式为狩猎模式，1为守护模式

        // As with hunt mode, the save must come before InitPlaceBtn so that the defend mode's
        // highest level is used.
        Debug.Log("当前游戏模式为 : 守护模式!");
        // 初始化关卡地点选择按钮
        InitPlaceBtn();
        SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.LevelScene);
    }

    /**
     * @brief 按下关卡选择界面中的具体地点大按钮时的响应
     * @param btn 用户按下的地点大按钮
     * @remark 当按下关卡选择界面的具体地点大按钮时，首先根据不同的用户按下的具体地点大按钮产生不同的分支响应，
     * 设置LevelPlaceID的新值，然后再初始化具体关卡选择界面，最后
     * 确保所有的具体地点大按钮和地点大按钮背景都被设置为不可用状态。
     */
    public void OnLevelPlaceBtnDown(GameObject btn)
    {
        // Android反馈
        SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.LevelBtn);
        // A name outside the five cases leaves LevelPlaceID at its previous value.
        switch (btn.name)
        {
            case "PlaceBtn_01":
                LevelPlaceID = 1;
                break;
            case "PlaceBtn_02":
                LevelPlaceID = 2;
                break;
            case "PlaceBtn_03":
                LevelPlaceID = 3;
                break;
            case "PlaceBtn_04":
                LevelPlaceID = 4;
                break;
            case "PlaceBtn_05":
                LevelPlaceID = 5;
                break;
        }
        
        // 初始化关卡对应的和模式对应的选中状态的关卡
        InitLevelButtonState();

        /*                关闭关卡地点按钮               */
        PlaceBtn_01.isEnabled = false;
        // The place buttons and their background are disabled while the level list is open.
        // InitPlaceBtn, called from OnConcreteLevelBackDown, enables them again.
        PlaceBtn_02.isEnabled = false;
        PlaceBtn_03.isEnabled = false;
        PlaceBtn_04.isEnabled = false;
        PlaceBtn_05.isEnabled = false;

        LevelPlaceBackBtn.isEnabled = false;
    }

    /**
     * @brief 按下具体关卡选择界面中的返回按钮时的响应
     * @remark 当按下具体关卡地点界面中的返回按钮时，退回到关卡地点选择界面中对的菜单
     */
    public void OnConcreteLevelBackDown()
    {
        // InitPlaceBtn recomputes the locks and re-enables the place buttons and background that
        // OnLevelPlaceBtnDown disabled.
        SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.BackBtn);
        // 返回大地图界面初始化关卡地点选择按钮
        InitPlaceBtn();
    }

    /**
     * @brief 按下关卡地点选择界面中的返回按钮时的响应
     * @remark 当按下关卡地点选择界面中的返回按钮时退回到模式选择界面
     */
    public void OnLevelPlaceBackDown()
    {
        // Only the back press is reported. The place buttons keep their current state.
        SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.BackBtn);
    }

    /**
     * @brief 按下大地图菜单界面中具体的小按钮时的响应函数
     * @param btn 按下的具体小按钮按钮
     * @remark 当用户按下具体的小按钮时，实质上需要将当前选择的地图的对应关卡储存，具体
     * 对应关卡的计算为：地点范围 + 按钮的编号。然后进入商店界面。
     */
    public void OnLevelSelectBtnDown(GameObject btn)
    {
        // 计算大地图中的小按钮并转换为int型
        int levelIndex = int.Parse(btn.name) + (LevelPlaceID - 1) * 10;  
        // 获得游戏模式                                                             
        GameMode currGameMode = (GameMode)GlobalDataManager.GetGameData(DataType.GameMode);
        // 存储当前的关卡
        GlobalDataManager.SaveLevelData(currGameMode, levelIndex, false);

        // 关闭关卡地点选择界面，跳转到商店界面
        InitShop();
        // The level is saved before the shop opens. For example, button "7" at place 2 saves level
        // 17 for the stored mode.
        SendToAndroid.Instance.SendToAndroidWithItemInfo(SendToAndroid.Instance.ShopScene);
    }
    
    /**
     * @brief 按下游戏开始按钮时的响应
     * @remark 当按下游戏开始按钮时，进入战场场景，需要判断当前处于狩猎模式或守护模式状态、当前所选的地图和是否
     * 已经装备主武器或副武器。当模式没有选中时，弹出对话框提示；当地图没有选中时，弹出对话框提示；当主武器和
     * 副武器都没有装备时，弹出对话框提示
     */
    public void OnPlayLevelDown()
    {
        // The checks run in order: mode, then level, then weapons. Only the first failing check
        // opens its dialog, and nothing loads.
        if (GlobalDataManager.GetGameData(DataType.GameMode) == -1) // 未选择模式
        {// 当武器列表、补给品列表、防御品列表激活时对话框可能不能弹出，所以当弹出警示时应该隐藏以上三个物品列表。
            weaponList.SetActive(false);
            suppliesList.SetActive(false);
            shieldList.SetActive(false);
            // 弹出对话框
            DialogGamemode.GetComponent<TweenScale>().PlayForward();
        }
        else if (GlobalDataManager.GetLevelData((GameMode)GlobalDataManager.GetGameData(DataType.GameMode), false) == -1) // 未选地图
        {
            weaponList.SetActive(false);
            suppliesList.SetActive(false);
            shieldList.SetActive(false);
            // 弹出对话框
            DialogLevelselect.GetComponent<TweenScale>().PlayForward();

        }
        else if (GlobalDataManager.GetGameData(DataType.EquipeMainWeapon) == -1 && GlobalDataManager.GetGameData(DataType.EquipeSubWeapon) == -1) // 主武器副武器都未选中
        {
            // This check only fails when both slots are -1, so one weapon in either slot is enough
            // to play.
            weaponList.SetActive(false);
            suppliesList.SetActive(false);
            shieldList.SetActive(false);
            // 弹出对话框
            DialogEquipeWeapon.GetComponent<TweenScale>().PlayForward(); 
        }
        else
        {
            // The scene is chosen from LevelPlaceID alone. Any value outside 1 to 5 loads nothing.
            switch (LevelPlaceID) // 跳转到场景
            {
                case 1: // 迷雾森林
                    Application.LoadLevel("_loading_level_1"); // 加载游戏关卡
                    break;
                case 2: // 亚马逊
                    Application.LoadLevel("_loading_level_2");
                    break;
                case 3: // 复活岛
                    Application.LoadLevel("_loading_level_3");
                    break;
                case 4: // 里约
                    Application.LoadLevel("_loading_level_4");
                    break;
                case 5: // 大阪
                    Application.LoadLevel("_loading_level_5");
                    break;
                default:
                    break;
            }
        }
       
    }
    
    /**
     * @brief 对弹出对话框的响应函数
     * @remark 当在游戏开始后出现对话框时，隐藏游戏中的三个物品列表对象，当玩家点击确定按钮后显示
     * 这三个隐藏的对象，这才符合用户的操作基本习惯。
     */
    public void OnDialogConfirm()
    {
        // This reverses the hiding done in OnPlayLevelDown before each warning dialog.
        weaponList.SetActive(true);
        suppliesList.SetActive(true);
        shieldList.SetActive(true);
    }

    /**
     * @brief 按下作弊按钮的响应函数
     */
    public void OnCheatDown()
    {
        // Level 50 is written as the highest level for both modes, and money is set to 1000000.
        GlobalDataManager.SaveLevelData(GameMode.DefendMode, 50, true);
        GlobalDataManager.SaveLevelData(GameMode.HuntMode, 50, true);
        GlobalDataManager.SaveGameData(DataType.Money, 1000000);
    }
    
    /**
     * @brief 更新和刷新开始按钮是否为可编辑状态
     */
    private void RefreshPlayBtn()
    {
    }

    /// <summary>
    /// 游戏音乐开关按钮的响应函数
    /// </summary>
    public void OnMusicDown()
    {
        // The value is saved as 1 or 0, matching the == 1 test in InitOption, and the music volume
        // is switched immediately.
        GlobalDataManager.SaveGameData(DataType.Music, MusicToggle.value ? 1 : 0);
        if (MusicToggle.value)
            GameObject.FindWithTag("AudioManager").GetComponent<AudioSource>().volume = 1.0f;
        else
            GameObject.FindWithTag("AudioManager").GetComponent<AudioSource>().volume = 0.0f;
    }

    /// <summary>
    /// 游戏声音开关按钮的响应函数
    /// </summary>
    public void OnSoundDown()
    {
        // The value is saved as 1 or 0, and the main camera's listener is enabled or disabled to
        // match.
        GlobalDataManager.SaveGameData(DataType.SoundEffect, SoundToggle.value ? 1 : 0);
        if (SoundToggle.value)
            Camera.main.GetComponent<AudioListener>().enabled = true;
        else
            Camera.main.GetComponent<AudioListener>().enabled = false;
    }

    /// <summary>
    /// 更改游戏敏感度按功能按钮的响应函数
    /// </summary>
    public void OnSensivityDown()
    {
        // Only the value is saved here. Nothing else in this class applies it.
        GlobalDataManager.SaveGameDataSensivity(DataType.Sensitivity, SensivitySlider.value);
    }

    /// <summary>
    /// 限制整数值的范围
    /// </summary>
    /// <param name="value">输入输出整数值</param>
    /// <param name="min">整数值最小值</param>
    /// <param name="max">整数值最大值</param>
    private void WrapIntValue(ref int value, int min, int max)
    {
        // This wraps around. Stepping back from min lands on max, and
        // stepping past max lands on min. With 7 weapons (max = 6), "prev" from 0 gives 6 and
        // "next" from 6 gives 0. Only a step of one past either bound is handled this way. A value
        // further out wraps to the opposite bound, not by the overshoot.
        if (value < min) // 如果向前越过最小值则修改为最大值，
        {
            value = max;
        }
        else if (value > max) // 如果向后越过最大值则修改为最小值
        {
            value = min;
        }
    }
}
