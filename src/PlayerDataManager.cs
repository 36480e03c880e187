/*
 * Loads the player's saved loadout, item counts, money and audio settings from GlobalDataManager
 * in Awake and applies them to the scene. Saved attribute values for the main and sub weapon IDs
 * are pushed onto WeaponBehavior components found among the PlayerWeapons transform's children,
 * and item counts go to the top-bar labels. Using a heal or a shield, or adding money, changes the
 * in-memory count and writes it straight back through GlobalDataManager. Update maps the player's
 * hit points onto the health slider every frame.
 */
using UnityEngine;

/// <summary>
/// 玩家综合数据管理类
/// 武器数据
/// 以及优化角色，UI内容
/// </summary>
public class PlayerDataManager : MonoBehaviour
{
    private int mainWeaponID;
    private int subWeaponID;
    private int money;

    private int suppliesNumber;
    private int grenadeNumber;
    private int shieldNumber;

    private bool bgMusicSwitch;
    private bool soundEffectSwitch;
    private float viewSensitivity;

    private int mainWeaponDamage;
    private int subWeaponDamage;

    private int mainWeaponCapacity;
    private int subWeaponCapacity;

    private int mainWeaponCritrate;
    private int subWeaponCritrate;

    private int mainWeaponZoom;
    private int subWeaponZoom;

    public PlayerWeapons weaponsManager;
    private WeaponBehavior mainWeaponBehaviour;
    private WeaponBehavior subWeaponBehaviour;

    public UILabel healLabel;
    public UILabel grenadeLabel;
    public UILabel shieldLabel;

    public UISlider hitpointBar;

    public FPSPlayer player;

    public bool isShieldOn;


    /// <summary>
    /// Runs in Awake so the weapon components are configured before any Start method runs.
    /// </summary>
    void Awake()
    {
        InitData();
    }


    /// <summary>
    /// Order matters: IDs and attribute values are loaded before RefreshWeaponData, and item counts
    /// before RefreshTopBarPara, because both refresh methods read these fields.
    /// </summary>
    void InitData()
    {
        //获取武器
        mainWeaponID = GlobalDataManager.GetGameData(DataType.EquipeMainWeapon);
        subWeaponID = GlobalDataManager.GetGameData(DataType.EquipeSubWeapon);

        //获取伤害
        mainWeaponDamage = GlobalDataManager.GetWeaponData((WeaponType)mainWeaponID,
                                WeaponAttribute.Damage, false);
        subWeaponDamage = GlobalDataManager.GetWeaponData((WeaponType)subWeaponID,
                                WeaponAttribute.Damage, false);

        //获取容量
        mainWeaponCapacity = GlobalDataManager.GetWeaponData((WeaponType)mainWeaponID,
                                WeaponAttribute.Capacity, false);
        subWeaponCapacity = GlobalDataManager.GetWeaponData((WeaponType)subWeaponID,
                                WeaponAttribute.Capacity, false);

        //暴击
        mainWeaponCritrate = GlobalDataManager.GetWeaponData((WeaponType)mainWeaponID,
                                WeaponAttribute.CritRate, false);
        subWeaponCritrate = GlobalDataManager.GetWeaponData((WeaponType)subWeaponID,
                                WeaponAttribute.CritRate, false);

        //缩放
        mainWeaponZoom = 60 - GlobalDataManager.GetWeaponData((WeaponType)mainWeaponID,
                                WeaponAttribute.Zoom, false);
        // Zoom is stored as an amount taken from 60: a stored 10 gives a zoomFOV of 50, so higher
        // stored values give a smaller zoomFOV, and a missing key (-1) gives 61.
        subWeaponZoom = 60 - GlobalDataManager.GetWeaponData((WeaponType)subWeaponID,
                                WeaponAttribute.Zoom, false);



        RefreshWeaponData();


        //道具数量
        suppliesNumber = GlobalDataManager.GetGameData(DataType.HealNumber);
        grenadeNumber = GlobalDataManager.GetGameData(DataType.GrenadeNumber);
        shieldNumber = GlobalDataManager.GetGameData(DataType.ShieldNumber);

        RefreshTopBarPara();


        money = GlobalDataManager.GetGameData(DataType.Money);

        isShieldOn = false;

        // Only a stored 1 means on; any other value, including -1 for a missing key, turns the
        // setting off.
        bgMusicSwitch = GlobalDataManager.GetGameData(DataType.Music) == 1;

        soundEffectSwitch = GlobalDataManager.GetGameData(DataType.SoundEffect) == 1;

        viewSensitivity = GlobalDataManager.GetGameDataSensivity(DataType.Sensitivity);



        // Music is switched through the volume of the AudioSource on the object tagged
        // AudioManager; sound effects are switched by enabling or disabling the main camera's
        // AudioListener.
        if (bgMusicSwitch)
        {
            GameObject.FindWithTag("AudioManager").GetComponent<AudioSource>().volume = 1f;
        }
        else
        {
            GameObject.FindWithTag("AudioManager").GetComponent<AudioSource>().volume = 0f;
        }

        if (soundEffectSwitch)
        {
            Camera.main.GetComponent<AudioListener>().enabled = true;
        }
        else
        {
            Camera.main.GetComponent<AudioListener>().enabled = false;
        }
    }


    /// <summary>
    /// Needs weaponsManager assigned, and its children must be ordered by weapon index, because the
    /// saved ID is used directly as the child index.
    /// </summary>
    void RefreshWeaponData()
    {
        if (!weaponsManager)
        {
            Debug.LogError("初始化玩家武器数据出错：武器管理器实例为空！");
            return;
        }
        // firstWeapon is the ID plus one. With no main weapon it falls back to the sub weapon, so
        // main -1 and sub 4 gives 5.
        if (mainWeaponID != -1)
        {
            weaponsManager.firstWeapon = mainWeaponID + 1;
        }
        else
        {
            weaponsManager.firstWeapon = subWeaponID + 1;
        }

        // Bullets per clip, bullets to reload and bullets left are all set to the saved capacity,
        // so the weapon starts with a full clip.
        if (mainWeaponID != -1)
        {
            mainWeaponBehaviour =
                weaponsManager.transform.GetChild(mainWeaponID).GetComponent<WeaponBehavior>();
            mainWeaponBehaviour.haveWeapon = true;
            mainWeaponBehaviour.damage = mainWeaponDamage;
            mainWeaponBehaviour.bulletsPerClip = mainWeaponCapacity;
            mainWeaponBehaviour.bulletsToReload = mainWeaponCapacity;
            mainWeaponBehaviour.bulletsLeft = mainWeaponCapacity;
            mainWeaponBehaviour.zoomFOV = mainWeaponZoom;
        }


        if (subWeaponID != -1)
        {
            subWeaponBehaviour =
                weaponsManager.transform.GetChild(subWeaponID).GetComponent<WeaponBehavior>();
            subWeaponBehaviour.haveWeapon = true;
            subWeaponBehaviour.damage = subWeaponDamage;

            subWeaponBehaviour.bulletsPerClip = subWeaponCapacity;
            subWeaponBehaviour.bulletsToReload = subWeaponCapacity;
            subWeaponBehaviour.bulletsLeft = subWeaponCapacity;

            subWeaponBehaviour.zoomFOV = subWeaponZoom;
        }
    }


    /// <summary>
    /// Logs an error and stops if any of the three labels is unassigned, leaving all of them
    /// unchanged.
    /// </summary>
    void RefreshTopBarPara()
    {
        if (!healLabel || !grenadeLabel || !shieldLabel)
        {
            Debug.LogError("初始化道具UI出错：UI实例为空！");
            return;
        }

        healLabel.text = suppliesNumber.ToString();
        grenadeLabel.text = grenadeNumber.ToString();
        shieldLabel.text = shieldNumber.ToString();

    }




    /// <summary>
    /// Dispatches on the GameObject's name; any name other than heal or shield does nothing.
    /// </summary>
    public void UseItem(GameObject item)
    {
        switch (item.name)
        {
            case "heal":

                ReviveLife();
                break;

            case "shield":
                UseShield();
                break;

            default:

                break;
        }




    }


    /// <summary>
    /// Counts rounds fired as each equipped weapon's drop in ammo below 999 plus the rounds missing
    /// from its clip. For example, ammo 990 with 15 of 20 rounds left gives 9 + 5 = 14. A slot
    /// whose ID is -1 is skipped.
    /// </summary>
    public int CalculateShootTimes()
    {
        int tempTimes = 0;

        if (mainWeaponID != -1)
        {
            tempTimes += (999 - mainWeaponBehaviour.ammo);
            tempTimes += (mainWeaponBehaviour.bulletsPerClip - mainWeaponBehaviour.bulletsLeft);
        }

        if (subWeaponID != -1)
        {
            tempTimes += (999 - subWeaponBehaviour.ammo);
            tempTimes += (subWeaponBehaviour.bulletsPerClip - subWeaponBehaviour.bulletsLeft);
        }

        return tempTimes;

    }


    /// <summary>
    /// A negative v spends money, and the new total is saved immediately.
    /// </summary>
    public void AddMoney(int v)
    {
        money += v;

        GlobalDataManager.SaveGameData(DataType.Money, money);

        RefreshTopBarPara();

    }

    /// <summary>
    /// With no heals left nothing changes. Otherwise the count is decremented, shown and saved, and
    /// hit points are set to 100.
    /// </summary>
    void ReviveLife()
    {
        if (suppliesNumber <= 0)
            return;

        --suppliesNumber;
        healLabel.text = suppliesNumber.ToString();

        GlobalDataManager.SaveGameData(DataType.HealNumber, suppliesNumber);

        player.hitPoints = 100f;


    }

    /// <summary>
    /// Follows the same pattern as ReviveLife; nothing in this class clears isShieldOn except
    /// InitData.
    /// </summary>
    void UseShield()
    {
        if (shieldNumber <= 0)
            return;

        --shieldNumber;
        shieldLabel.text = shieldNumber.ToString();
        GlobalDataManager.SaveGameData(DataType.ShieldNumber, shieldNumber);
        isShieldOn = true;
    }

    /// <summary>
    /// hitPoints is divided by 100, the value ReviveLife restores, so 45 hit points shows as 0.45.
    /// </summary>
    void Update()
    {
        if (player && hitpointBar)
        {
            hitpointBar.value = player.hitPoints / 100f;
        }


    }



}
