/*
 * Persists the player's progress in Unity PlayerPrefs under fixed string keys and holds the static
 * weapon tables those saved values start from. WeaponPara is indexed [weapon, row, level] with 14
 * weapon blocks, 8 rows each (TOTAL_ATTRIBUTE) and 6 level columns (LEVEL_AMOUNT), and WeaponPrice
 * has one entry per weapon. Every getter returns -1 for a key that was never written, so InitData
 * should run first to seed defaults. Per-weapon keys are a fixed prefix plus the weapon's enum
 * index, and InitData seeds only indices 0 to WEAPON_SORT-1.
 */
using UnityEngine;

/// <summary>
/// 玩家游戏数据管理类
/// 武器属性等级，血包，光雷数量，金钱数量，等数据
/// 以及解锁的关卡信息
/// </summary>
public class GlobalDataManager
{
    //武器种类总数
    public static int WEAPON_SORT = 14;
    //补给种类总数
    public static int SUPPLIES_SORT = 1;
    //防御种类总数
    public static int SHIELD_SORT = 1;
    //武器属性总数
    public static int WEAPON_ATTRIBUTE_SORT = 4;
    //属性等级数量
    public static int LEVEL_AMOUNT = 6;
    //(武器属性 + 武器信息)总数
    public static int TOTAL_ATTRIBUTE = WEAPON_ATTRIBUTE_SORT + 4;

    //武器属性数据：[种类，属性，等级]
    public static int[,,] WeaponPara = {
        {
            //手枪
		    {10,12,14,16,18,20},	//伤害
		    {6,7,8,9,10,12},	    //弹匣
            {1,2,3,4,5,6},          //暴击
            {10,15,20,25,30,35},    //拉杆
            {100,120,140,160,180,200},    //子弹
            {100,120,140,160,180,200},  //价格
            {100,120,140,160,180,200},	  //name
            {100,120,140,160,180,200}	  //intro
	    },
	    {
            //ump45
		    {25,30,35,40,45,50},	//伤害
		    {6,7,8,9,10,12},	    //弹匣
            {3,4,5,6,7,8},          //暴击
            {10,15,20,25,30,35},    //拉杆
            {400,450,500,550,600,650},    //子弹
            {100,150,200,250,300,350},    //价格
            {100,150,200,250,300,350},	  //name
            {100,150,200,250,300,350}	  //intro
	    },
	    {
            //mp5
		    {30,35,40,45,50,55},	//伤害
		    {20,25,30,35,40,45},	    //弹匣
            {2,3,4,5,6,7},          //暴击
            {10,15,20,25,30,35},    //拉杆
            {500,550,600,650,700,750},    //子弹
            {500,550,600,650,700,750},   //价格
            {500,550,600,650,700,750},	  //name
            {500,550,600,650,700,750}	  //intro
	    },
	    {
            //uzi
		    {35,40,45,50,55,60},	//伤害
		    {20,25,30,35,40,45},	    //弹匣
            {2,3,4,5,6,7},          //暴击
            {10,15,20,25,30,35},    //拉杆
            {550,600,650,700,750,800},    //子弹
            {500,550,600,650,700,750},   //价格
            {500,550,600,650,700,750},	  //name
            {500,550,600,650,700,750}	  //intro
	    },
	    {
            //L85A2
		    {45,50,55,60,65,70},	//伤害
		    {20,25,30,35,40,45},	    //弹匣
            {2,3,4,5,6,7},          //暴击
            {10,15,20,25,30,35},    //拉杆
            {600,650,700,750,800,850},    //子弹
            {500,550,600,650,700,750},   //价格
            {500,550,600,650,700,750},	  //name
            {500,550,600,650,700,750}	  //intro
	    },
	    {
            //Nagent 1
		    {15,20,25,30,35,40},	//伤害
		    {3,4,5,6,7,8},	    //弹匣
            {3,4,5,6,7,8},          //暴击
            {10,15,20,30,40,50},    //拉杆
            {140,180,220,260,300,340},    //子弹
            {100,150,200,250,300,350},    //价格
            {100,150,200,250,300,350},	  //name
            {100,150,200,250,300,350}	  //intro
	    },
	    {
            //volcano
            {80,90,100,110,120,130},    //伤害
            {6,7,8,9,10,12},	    //弹匣
            {5,6,7,8,9,10},          //暴击
            {10,15,20,30,40,50},    //拉杆
            {800,900,1000,1100,1200,1300},    //子弹
            {800,900,1000,1100,1200,1300},    //价格
            {500,550,600,650,700,750},	  //name
            {500,550,600,650,700,750}	  //intro
	    },
	    {
            //shotgun
            {20,24,28,32,36,40},      //伤害
            {12,14,16,18,20,24},	    //弹匣
            {2,4,6,8,10,12},          //暴击
            {10,15,20,25,30,35},    //拉杆
            {200,240,280,320,360,400},    //子弹
            {200,240,280,320,360,400},    //价格
            {200,240,280,320,360,400},	  //name
            {200,240,280,320,360,400}	  //intro
	    },
	    {
			//flamethrower
            {50,60,70,80,90,100},      //伤害
            {12,14,16,18,20,24},	    //弹匣
            {6,8,10,12,14,16},          //暴击
            {10,15,20,25,30,35},    //拉杆
            {800,900,1000,1100,1200,1300},    //子弹
            {200,300,400,500,600,700},    //价格
            {200,300,400,500,600,700},	  //name
            {200,300,400,500,600,700}	  //intro
	    },
	    {
            //machine one
            {60,70,80,90,100,110},      //伤害
            {40,50,60,70,80,90},	    //弹匣
            {4,6,8,10,14,16},          //暴击
            {10,15,20,25,30,35},    //拉杆
            {1000,1100,1200,1300,1400,1500},    //子弹
            {1000,1100,1200,1300,1400,1500},    //价格
            {1000,1100,1200,1300,1400,1500},	  //name
            {1000,1100,1200,1300,1400,1500}	  //intro
	    },
	    {
			//machine two
            {70,80,90,100,110,120},      //伤害
            {40,50,60,70,80,90},	    //弹匣
            {4,6,8,10,12,14},          //暴击
            {10,15,20,25,30,35},    //拉杆
            {1100,1200,1300,1400,1500,1600},    //子弹
            {1000,1100,1200,1300,1400,1500}, //价格
            {1000,1100,1200,1300,1400,1500},	  //name
            {1000,1100,1200,1300,1400,1500}	  //intro
	    },
	    {
            //aircraftgun
            {90,100,110,120,130,140},      //伤害
            {40,50,60,70,80,90},	    //弹匣
            {4,6,8,10,12,14},          //暴击
            {10,15,20,25,30,35},    //拉杆
            {1200,1300,1400,1500,1600,1700},    //子弹
            {1000,1100,1200,1300,1400,1500},    //价格
            {1000,1100,1200,1300,1400,1500},	  //name
            {1000,1100,1200,1300,1400,1500}	  //intro
	    },
	    {
            //bomber
            {30,40,50,60,70,80},      //伤害
            {6,8,10,12,14,16},      //弹匣
            {6,8,10,12,14,16},          //暴击
            {10,15,20,25,30,35},    //拉杆
            {280,360,440,520,600,680},    //子弹
            {200,300,400,500,600,700},    //价格
            {200,300,400,500,600,700},	  //name
            {200,300,400,500,600,700}	  //intro
	    },
	    {
			//gun
            {160,180,200,220,240,260},    //伤害
            {12,14,16,18,20,24},      //弹匣
            {10,12,14,16,18,20},	    //暴击
            {10,15,20,25,30,35},    //拉杆
            {1600,1800,2000,2200,2400,2600},    //子弹
            {1600,1800,2000,2200,2400,2600},    //价格
            {1000,1100,1200,1300,1400,1500},	  //name
            {1000,1100,1200,1300,1400,1500}	  //intro

	    }};
    //武器价格
    public static int[] WeaponPrice = { 1000, 5000, 8000, 10000, 12000, 10000, 12000, 2000, 10000, 16000, 20000, 24000, 20000, 24000 };


    //补给价格
    public static int SuppliesPrice = 500;
    //防御罩价格
    public static int[] ShieldPrice = { 800, 900 };



    //补给
    public static int HealValue = 40;
    //防御次数
    public static int DefendTimes = 3;
    //手雷伤害
    public static int GrenadeDamage = 50;
    //手雷距离
    public static float GrenadeDistance = 40f;


    /// <summary>
    /// 存储值类型游戏数据
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    public static void SaveGameData(DataType type, int value)
    {
        // Each case writes one integer to its own key; the two equip cases also rewrite every
        // weapon's equipped flag, so only the main and sub weapons read back as 1.
        switch (type)
        {
            case DataType.Money:
                PlayerPrefs.SetInt("Money", value);
                break;

            case DataType.HealNumber:
                PlayerPrefs.SetInt("HealNumber", value);
                break;

            case DataType.GrenadeNumber:
                PlayerPrefs.SetInt("GrenadeNumber", value);
                break;

            case DataType.ShieldNumber:
                PlayerPrefs.SetInt("ShieldNumber", value);
                break;

            case DataType.Music:
                PlayerPrefs.SetInt("BackGroundMusic", value);
                break;

            case DataType.SoundEffect:
                PlayerPrefs.SetInt("SoundEffect", value);
                break;

            case DataType.GameMode:
                PlayerPrefs.SetInt("GameMode", value);
                break;

            case DataType.WeaponMaxSort:
                PlayerPrefs.SetInt("WeaponMaxSort", value);
                break;

            // The new ID is stored before the loop, then the loop rewrites all WEAPON_SORT equip
            // flags through the flag overload of SaveWeaponData with isHaveWeapon false, which
            // selects the equip keys rather than the ownership keys.
            case DataType.EquipeMainWeapon:
                PlayerPrefs.SetInt("MainWeaponID", value);
                // Declared inside this switch section; the sub-weapon case below reuses it because
                // all sections of a C# switch share one scope.
                int i;
                //装备状态检查
                for (i = 0; i < GlobalDataManager.WEAPON_SORT; i++)
                {
                    // Worked case: value 3 with SubWeaponID stored as 5 marks indices 3 and 5 as
                    // equipped and the other twelve as 0. If SubWeaponID was never written, the
                    // lookup falls back to value itself, so only index 3 is marked.
                    if (i == value || i == PlayerPrefs.GetInt("SubWeaponID", value))
                        SaveWeaponData((WeaponType)i, 1, false);
                    else SaveWeaponData((WeaponType)i, 0, false);
                }
                break;

            // Mirror of the main-weapon case: the sub ID is stored first, then the loop keeps the
            // current MainWeaponID flagged alongside it.
            case DataType.EquipeSubWeapon:
                PlayerPrefs.SetInt("SubWeaponID", value);

                //装备状态检查
                for (i = 0; i < GlobalDataManager.WEAPON_SORT; i++)
                {
                    // If MainWeaponID was never written, the fallback is value, so only the new
                    // sub weapon ends up flagged.
                    if (i == value || i == PlayerPrefs.GetInt("MainWeaponID", value))
                        SaveWeaponData((WeaponType)i, 1, false);
                    else SaveWeaponData((WeaponType)i, 0, false);
                }
                break;

            // Any other type, including Sensitivity, which is a float and is written by
            // SaveGameDataSensivity instead, only logs an error and writes nothing.
            default:
                Debug.LogError("游戏数据存储失败：数据类型越界！！！");
                break;
        }
    }



    /// <summary>
    /// 存储值类型游戏数据
    /// 材质不同函数需分开定义
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    public static void SaveGameDataSensivity(DataType type, float value)
    {
        // Only Sensitivity is handled here; any other type is ignored silently, without the error
        // log that SaveGameData emits.
        switch (type)
        {
            case DataType.Sensitivity:
                PlayerPrefs.SetFloat("Sensitivity", value);
                break;

            default:
                break;
        }
    }


    /// <summary>
    /// 获取整型游戏数据
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static int GetGameData(DataType type)
    {
        // -1 is returned both when a key was never written and when the type is unsupported;
        // PlayerDataManager relies on -1 meaning no weapon in that slot.
        int tempInfo = -1;

        switch (type)
        {
            case DataType.Money:
                tempInfo = PlayerPrefs.GetInt("Money", -1);
                break;

            case DataType.HealNumber:
                tempInfo = PlayerPrefs.GetInt("HealNumber", -1);
                break;

            case DataType.GrenadeNumber:
                tempInfo = PlayerPrefs.GetInt("GrenadeNumber", -1);
                break;

            case DataType.ShieldNumber:
                tempInfo = PlayerPrefs.GetInt("ShieldNumber", -1);
                break;

            // Music and SoundEffect are stored as 1 for on, and InitData seeds both as 1.
            case DataType.Music:
                tempInfo = PlayerPrefs.GetInt("BackGroundMusic", -1);
                break;

            case DataType.SoundEffect:
                tempInfo = PlayerPrefs.GetInt("SoundEffect", -1);
                break;

            case DataType.Sensitivity:
                tempInfo = PlayerPrefs.GetInt("Sensitivity", -1);
                break;

            case DataType.GameMode:
                tempInfo = PlayerPrefs.GetInt("GameMode", -1);
                break;

            // InitData seeds this key with WEAPON_SORT, 14.
            case DataType.WeaponMaxSort:
                tempInfo = PlayerPrefs.GetInt("WeaponMaxSort", -1);
                break;

            case DataType.EquipeMainWeapon:
                tempInfo = PlayerPrefs.GetInt("MainWeaponID", -1);
                break;

            case DataType.EquipeSubWeapon:
                tempInfo = PlayerPrefs.GetInt("SubWeaponID", -1);
                break;

            // Unsupported types log an error and then fall through to return -1.
            default:
                Debug.LogError("游戏数据存储失败：数据类型越界！！！");
                break;
        }
        return tempInfo;
    }


    /// <summary>
    /// 获取float游戏数据
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static float GetGameDataSensivity(DataType type)
    {
        // Starting at -1 means a missing key and any type other than Sensitivity both return -1.
        float tempInfo = -1;
        switch (type)
        {
            case DataType.Sensitivity:
                tempInfo = PlayerPrefs.GetFloat("Sensitivity", -1f);
                break;

            default:
                break;

        }

        return tempInfo;


    }




    /// <summary>
    /// 获取游戏关卡数据
    /// </summary>
    /// <param name="type"></param>
    /// <param name="isMax"></param>
    /// <returns></returns>
    public static int GetLevelData(GameMode type, bool isMax)
    {
        // The key joins the mode's enum index with a suffix; for example, a mode that casts to 1
        // with isMax true reads GameMode1MaxLevel. InitData seeds only the MaxLevel keys for modes
        // 0 and 1, so CurrentLevel reads -1 until SaveLevelData writes it.
        int tempInfo = -1;
        int mode = (int)type;
        if (isMax)
        {
            tempInfo = PlayerPrefs.GetInt("GameMode" + mode.ToString() + "MaxLevel", -1);

        }
        else
        {
            tempInfo = PlayerPrefs.GetInt("GameMode" + mode.ToString() + "CurrentLevel", -1);
        }
        return tempInfo;
    }


    /// <summary>
    /// 存储游戏关卡数据
    /// </summary>
    /// <param name="mode"></param>
    /// <param name="levelInfo"></param>
    /// <param name="isSaveMaxLevelData"></param>
    public static void SaveLevelData(GameMode mode, int levelInfo, bool isSaveMaxLevelData)
    {
        // Builds the same keys as GetLevelData, so a value saved with a given flag is what that
        // getter returns for the same flag. The level is not range-checked, so any int is stored.
        int modeIndex = (int)mode;
        if (isSaveMaxLevelData)
        {
            PlayerPrefs.SetInt("GameMode" + modeIndex.ToString() + "MaxLevel", levelInfo);
            Debug.Log("已存储当前模式最大解锁关卡：" + levelInfo);
        }
        else
        {
            PlayerPrefs.SetInt("GameMode" + modeIndex.ToString() + "CurrentLevel", levelInfo);
            Debug.Log("已存储当前所选关卡：" + levelInfo);
        }

    }





    /// <summary>
    /// 存储武器购买（装备）信息
    /// </summary>
    /// <param name="type"></param>
    /// <param name="info"></param>
    /// <param name="isHaveWeapon"></param>
    public static void SaveWeaponData(WeaponType type, int info, bool isHaveWeapon)
    {
        // This overload writes ownership (isHaveWeapon true) or equip state (false) for one
        // weapon, using separate keys for each.
        int typeIndex = (int)type;
        // Only 0 and 1 are accepted; anything else, for example 2, logs an error and leaves the
        // previous flag unchanged.
        if (info == 0 || info == 1)
        {
            if (isHaveWeapon)

                PlayerPrefs.SetInt("HaveWeaponWithIndex" + typeIndex.ToString(), info);
            else
                PlayerPrefs.SetInt("EquipeWeaponWithIndex" + typeIndex.ToString(), info);

        }
        else
        {
            Debug.LogError("武器购买（装备）信息存储失败：状态信息越界！！！");
        }
    }



    //获取武器购买（装备）信息
    public static int GetWeaponData(WeaponType type, bool isHaveWeapon)
    {
        // Reads the flag written by the matching SaveWeaponData overload, with -1 for a key never
        // set. InitData seeds ownership flags for every weapon but no equip flags, so equip flags
        // read -1 until one of the equip cases in SaveGameData writes them.
        int typeIndex = (int)type;

        int tempInfo = -1;

        if (isHaveWeapon)
            tempInfo = PlayerPrefs.GetInt("HaveWeaponWithIndex" + typeIndex.ToString(), -1);
        else
            tempInfo = PlayerPrefs.GetInt("EquipeWeaponWithIndex" + typeIndex.ToString(), -1);


        return tempInfo;
    }


    //存储武器属性数据
    public static void SaveWeaponData(WeaponType type, WeaponAttribute attr, int value, bool isSaveLevelData)
    {
        // Attribute overload: isSaveLevelData chooses between upgrade-level keys and
        // effective-value keys, which are kept separately for each attribute and weapon.
        int typeIndex = (int)type;

        if (isSaveLevelData)
        {
            // Levels must lie in 0..LEVEL_AMOUNT-1, that is 0 to 5; a value of 6 logs an error and
            // writes nothing. The value branch below has no range check.
            if (value <= GlobalDataManager.LEVEL_AMOUNT - 1 && value >= 0)
            {
                switch (attr)
                {
                    case WeaponAttribute.Damage:
                        PlayerPrefs.SetInt("WeaponDamageLevelWithIndex" + typeIndex.ToString(), value);
                        break;
                    case WeaponAttribute.Capacity:
                        PlayerPrefs.SetInt("WeaponCapacityLevelWithIndex" + typeIndex.ToString(), value);
                        break;
                    case WeaponAttribute.CritRate:
                        PlayerPrefs.SetInt("WeaponCritrateLevelWithIndex" + typeIndex.ToString(), value);
                        break;
                    case WeaponAttribute.Zoom:
                        PlayerPrefs.SetInt("WeaponZoomLevelWithIndex" + typeIndex.ToString(), value);
                        break;
                    // Attributes outside the four handled ones are skipped without a log, in both
                    // branches.
                    default:
                        break;
                }

            }
            else
            {
                Debug.LogError("武器等级信息存储失败：等级信息越界！！！");
            }

        }
        else
        {
            // Stores the effective attribute value; PlayerDataManager reads these with isLevelData
            // false and applies them to the weapon components.
            switch (attr)
            {
                case WeaponAttribute.Damage:
                    PlayerPrefs.SetInt("WeaponDamageValueWithIndex" + typeIndex.ToString(), value);
                    break;
                case WeaponAttribute.Capacity:
                    PlayerPrefs.SetInt("WeaponCapacityValueWithIndex" + typeIndex.ToString(), value);
                    break;
                case WeaponAttribute.CritRate:
                    PlayerPrefs.SetInt("WeaponCritrateValueWithIndex" + typeIndex.ToString(), value);
                    break;
                case WeaponAttribute.Zoom:
                    PlayerPrefs.SetInt("WeaponZoomValueWithIndex" + typeIndex.ToString(), value);
                    break;
                default:
                    break;
            }
        }
    }


    //获取武器属性数据
    public static int GetWeaponData(WeaponType type, WeaponAttribute attr, bool isLevelData)
    {
        // Reads the same keys that the attribute overload of SaveWeaponData writes, returning -1
        // for a missing key or an unhandled attribute.
        int typeIndex = (int)type;

        int tempInfo = -1;

        if (isLevelData)
        {
            switch (attr)
            {
                case WeaponAttribute.Damage:
                    tempInfo = PlayerPrefs.GetInt("WeaponDamageLevelWithIndex" + typeIndex.ToString(), -1);
                    break;
                case WeaponAttribute.Capacity:
                    tempInfo = PlayerPrefs.GetInt("WeaponCapacityLevelWithIndex" + typeIndex.ToString(), -1);
                    break;
                case WeaponAttribute.CritRate:
                    tempInfo = PlayerPrefs.GetInt("WeaponCritrateLevelWithIndex" + typeIndex.ToString(), -1);
                    break;
                case WeaponAttribute.Zoom:
                    tempInfo = PlayerPrefs.GetInt("WeaponZoomLevelWithIndex" + typeIndex.ToString(), -1);
                    break;
                default:
                    break;
            }
        }
        else
        {
            // InitData seeds these value keys from the level-0 column of WeaponPara, so before any
            // upgrade is saved they equal the first entry of the matching table row.
            switch (attr)
            {
                case WeaponAttribute.Damage:
                    tempInfo = PlayerPrefs.GetInt("WeaponDamageValueWithIndex" + typeIndex.ToString(), -1);
                    break;
                case WeaponAttribute.Capacity:
                    tempInfo = PlayerPrefs.GetInt("WeaponCapacityValueWithIndex" + typeIndex.ToString(), -1);
                    break;
                case WeaponAttribute.CritRate:
                    tempInfo = PlayerPrefs.GetInt("WeaponCritrateValueWithIndex" + typeIndex.ToString(), -1);
                    break;
                case WeaponAttribute.Zoom:
                    tempInfo = PlayerPrefs.GetInt("WeaponZoomValueWithIndex" + typeIndex.ToString(), -1);
                    break;
                default:
                    break;
            }
        }

        return tempInfo;


    }


    //初始化游戏数据
    public static void InitData()
    {
        // Every seed is guarded by HasKey, so repeated calls keep existing progress and only fill
        // in keys that are absent.
        if (!PlayerPrefs.HasKey("Money"))
        {
            PlayerPrefs.SetInt("Money", 1200);
        }

        if (!PlayerPrefs.HasKey("HealNumber"))
        {
            PlayerPrefs.SetInt("HealNumber", 2);
        }

        if (!PlayerPrefs.HasKey("GrenadeNumber"))
        {
            PlayerPrefs.SetInt("GrenadeNumber", 2);
        }

        if (!PlayerPrefs.HasKey("ShieldNumber"))
        {
            PlayerPrefs.SetInt("ShieldNumber", 2);
        }

        if (!PlayerPrefs.HasKey("BackGroundMusic"))
        {
            PlayerPrefs.SetInt("BackGroundMusic", 1);
        }

        if (!PlayerPrefs.HasKey("SoundEffect"))
        {
            PlayerPrefs.SetInt("SoundEffect", 1);
        }

        // Sensitivity is the one float setting, stored with SetFloat to match
        // SaveGameDataSensivity and GetGameDataSensivity.
        if (!PlayerPrefs.HasKey("Sensitivity"))
        {
            PlayerPrefs.SetFloat("Sensitivity", 0.55f);
        }


        // Only the highest unlocked level is seeded, at 1, and only for modes 0 and 1;
        // CurrentLevel keys stay absent.
        if (!PlayerPrefs.HasKey("GameMode0MaxLevel"))
        {
            PlayerPrefs.SetInt("GameMode0MaxLevel", 1);
        }

        if (!PlayerPrefs.HasKey("GameMode1MaxLevel"))
        {
            PlayerPrefs.SetInt("GameMode1MaxLevel", 1);
        }

        if (!PlayerPrefs.HasKey("WeaponMaxSort"))
        {
            PlayerPrefs.SetInt("WeaponMaxSort", GlobalDataManager.WEAPON_SORT);
        }

        // The starting weapon, index 0, is marked owned before the loop. Because the loop writes
        // only missing keys, it then skips index 0 and marks the other 13 as not owned. Swapping
        // the order would seed index 0 as 0.
        if (!PlayerPrefs.HasKey("HaveWeaponWithIndex0"))
            PlayerPrefs.SetInt("HaveWeaponWithIndex0", 1);
        //武器属性数据
        for (int i = 0; i < GlobalDataManager.WEAPON_SORT; i++)
        {
            if (!PlayerPrefs.HasKey("HaveWeaponWithIndex" + i.ToString()))
                PlayerPrefs.SetInt("HaveWeaponWithIndex" + i.ToString(), 0);

        }





        // For each weapon, level keys start at 0 and value keys start at the level-0 column of
        // WeaponPara, so on a fresh save each level and its value agree.
        for (int i = 0; i < GlobalDataManager.WEAPON_SORT; i++)
        {
            if (!PlayerPrefs.HasKey("WeaponDamageLevelWithIndex" + i.ToString()))
                PlayerPrefs.SetInt("WeaponDamageLevelWithIndex" + i.ToString(), 0);

            if (!PlayerPrefs.HasKey("WeaponCapacityLevelWithIndex" + i.ToString()))
                PlayerPrefs.SetInt("WeaponCapacityLevelWithIndex" + i.ToString(), 0);

            if (!PlayerPrefs.HasKey("WeaponCritrateLevelWithIndex" + i.ToString()))
                PlayerPrefs.SetInt("WeaponCritrateLevelWithIndex" + i.ToString(), 0);

            if (!PlayerPrefs.HasKey("WeaponZoomLevelWithIndex" + i.ToString()))
                PlayerPrefs.SetInt("WeaponZoomLevelWithIndex" + i.ToString(), 0);

            // The attribute enum's integer value picks the row of WeaponPara, so the order of
            // WeaponAttribute has to line up with the table's row order for these seeds to be
            // right.
            if (!PlayerPrefs.HasKey("WeaponDamageValueWithIndex" + i.ToString()))
                PlayerPrefs.SetInt("WeaponDamageValueWithIndex" + i.ToString(), GlobalDataManager.WeaponPara[i, (int)WeaponAttribute.Damage, 0]);

            if (!PlayerPrefs.HasKey("WeaponCapacityValueWithIndex" + i.ToString()))
                PlayerPrefs.SetInt("WeaponCapacityValueWithIndex" + i.ToString(), GlobalDataManager.WeaponPara[i, (int)WeaponAttribute.Capacity, 0]);

            if (!PlayerPrefs.HasKey("WeaponCritrateValueWithIndex" + i.ToString()))
                PlayerPrefs.SetInt("WeaponCritrateValueWithIndex" + i.ToString(), GlobalDataManager.WeaponPara[i, (int)WeaponAttribute.CritRate, 0]);

            if (!PlayerPrefs.HasKey("WeaponZoomValueWithIndex" + i.ToString()))
                PlayerPrefs.SetInt("WeaponZoomValueWithIndex" + i.ToString(), GlobalDataManager.WeaponPara[i, (int)WeaponAttribute.Zoom, 0]);

            //价格
            if (!PlayerPrefs.HasKey("WeaponPriceWithIndex" + i.ToString()))
                PlayerPrefs.SetInt("WeaponPriceWithIndex" + i.ToString(), GlobalDataManager.WeaponPrice[i]);

        }


        Debug.Log("初始化游戏数据成功！");
    }


}
