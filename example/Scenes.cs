// The start's scenes: builds, for each scene name that the scripts load, the objects, components and field values that the Unity editor would hold.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the objects of each scene for Engine. Register maps scene names to builders. Each builder
/// creates named objects with Make and its helpers, sets script fields directly, and calls Wire
/// last so that object fields still null get placeholder objects. Engine.LoadScene wakes the
/// scene's objects only after the builder returns, so every field set here is in place by Awake.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The loading scenes differ only in the LoadingScene value given to their Loading script.
        Engine.Register("_loading_menu", () => Loading(LoadingScene.Mainmenu));
        Engine.Register("_loading_level_1", () => Loading(LoadingScene.Level_1));
        Engine.Register("_loading_level_2", () => Loading(LoadingScene.Level_2));
        Engine.Register("_loading_level_3", () => Loading(LoadingScene.Level_3));
        Engine.Register("_loading_level_4", () => Loading(LoadingScene.Level_4));
        Engine.Register("_loading_level_5", () => Loading(LoadingScene.Level_5));
        Engine.Register("_menu", Menu);
        foreach (string level in new[] { "_level_1", "_level_2", "_level_3", "_level_4", "_level_5" })
        {
            // All five levels share one builder. They differ only in Application.loadedLevelName,
            // which LoadScene sets before building.
            Engine.Register(level, Level);
        }
    }

    /// <summary>
    /// Objects are created at the root unless a parent is given.
    /// </summary>
    private static GameObject Make(string name, string tag = "Untagged", Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.parent = parent;
        return go;
    }

    private static T Add<T>(string name, string tag = "Untagged", Transform parent = null) where T : Component
    {
        return Make(name, tag, parent).AddComponent<T>();
    }

    private static Transform Place(string name, Vector3 position)
    {
        Transform place = Make(name).transform;
        place.position = position;
        return place;
    }

    private static T[] Many<T>(string name, int count, Func<GameObject, T> part)
    {
        // Creates count objects named name_0 to name_(count-1) and passes each through part.
        // Many("X", 3, go => go) gives X_0, X_1 and X_2, and a count of 0 gives an empty array.
        return Enumerable.Range(0, count).Select(i => part(Make(name + "_" + i))).ToArray();
    }

    private static AudioClip Clip(string name)
    {
        // The clip has a name only and no sound data.
        return new AudioClip { name = name };
    }

    /// <summary>
    /// Points each empty object field of the script at a new object named as the field.
    /// </summary>
    private static void Wire(Component script)
    {
        // Only public instance fields are considered; private fields are left as they are.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            // Fields that already hold a value keep it, which is why Wire runs after the explicit
            // assignments. Fields not of a UnityEngine.Object type, arrays included, are skipped.
            if (field.GetValue(script) != null || !typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                continue;
            }
            if (type == typeof(GameObject))
            {
                field.SetValue(script, Make(field.Name));
            }
            else if (type == typeof(AudioClip))
            {
                field.SetValue(script, Clip(field.Name));
            }
            else
            {
                GameObject go = Make(field.Name);
                // For a component type, a component the new object already has is reused, so a
                // Transform field gets the new object's own transform; any other component type is
                // added.
                field.SetValue(script, go.GetComponent(type) ?? go.AddComponent(type));
            }
        }
    }

    private static GameObject Panel(GameObject panel)
    {
        // TweenScale's from stays zero and its to defaults to one, so a panel starts at scale zero
        // and PlayForward grows it to full size.
        panel.AddComponent<TweenScale>();
        panel.transform.localScale = new Vector3(0f, 0f, 0f);
        return panel;
    }

    /// <summary>
    /// Adds labelIndex + 1 children. Those below labelIndex are bare "icon" objects, and the last
    /// one is a "label" with a UILabel. So -1 gives no children, 0 gives a single label, and 1
    /// gives an icon and then a label.
    /// </summary>
    private static UIButton Button(string name, int labelIndex = -1)
    {
        UIButton button = Add<UIButton>(name);
        for (int i = 0; i <= labelIndex; i++)
        {
            GameObject child = Make(i == labelIndex ? "label" : "icon", "Untagged", button.transform);
            if (i == labelIndex)
            {
                child.AddComponent<UILabel>();
            }
        }
        return button;
    }

    /// <summary>
    /// These objects are shared by the menu and every level. The camera is tagged MainCamera, which
    /// is how Camera.main finds it.
    /// </summary>
    private static void Common()
    {
        Add<AudioSource>("AudioManager", "AudioManager");
        GameObject camera = Make("Main Camera", "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioListener>();
        GameObject root = Make("UIRoot");
        root.AddComponent<UIRoot>();
        root.AddComponent<UIRootExtend>();
    }

    private static UIManager UI(bool isIngame)
    {
        UIManager ui = Add<UIManager>("UIManager");
        ui.isIngame = isIngame;
        for (int i = 1; i <= 10; i++)
        {
            // The fields LevelBtn_01 to LevelBtn_10 are set by name. The "00" format pads to two
            // digits, so i = 3 fills LevelBtn_03 with a button named 3 that holds one label.
            typeof(UIManager).GetField("LevelBtn_" + i.ToString("00")).SetValue(ui, Button(i.ToString(), 0));
        }
        ui.MainWeaponBtn = Button("main_weapon_item");
        ui.SubWeaponBtn = Button("sub_weapon_item");
        ui.SuppliesBtn = Button("supplies_item");
        ui.ShieldBtn = Button("shield_item");
        ui.UpgradeDamageBtn = Button("damage", 1);
        ui.UpgradeCapacityBtn = Button("capacity", 1);
        ui.UpgradeCritrateBtn = Button("critrate", 1);
        ui.UpgradeZoomBtn = Button("zoom", 1);
        ui.PrevItemBtn = Button("prev");
        ui.NextItemBtn = Button("next");
        ui.BuyOrEquipeBtn = Button("BuyOrEquipeBtn", 0);
        // Each item row gets one object per kind, counted by the GlobalDataManager constants. Each
        // upgrade line gets one UISprite fewer than LEVEL_AMOUNT.
        ui.WeaponObjects = Many("WeaponObjects", GlobalDataManager.WEAPON_SORT, go => go);
        ui.SuppliesObjects = Many("SuppliesObjects", GlobalDataManager.SUPPLIES_SORT, go => go);
        ui.ShieldObjects = Many("ShieldObjects", GlobalDataManager.SHIELD_SORT, go => go);
        int marks = GlobalDataManager.LEVEL_AMOUNT - 1;
        ui.DamageLevelMarks = Many("DamageLevelMarks", marks, go => go.AddComponent<UISprite>());
        ui.CapacityLevelMarks = Many("CapacityLevelMarks", marks, go => go.AddComponent<UISprite>());
        ui.CritrateLevelMarks = Many("CritrateLevelMarks", marks, go => go.AddComponent<UISprite>());
        ui.ZoomLevelMarks = Many("ZoomLevelMarks", marks, go => go.AddComponent<UISprite>());
        ui.DialogGamemode = Panel(Make("DialogGamemode"));
        ui.DialogLevelselect = Panel(Make("DialogLevelselect"));
        ui.DialogEquipeWeapon = Panel(Make("DialogEquipeWeapon"));
        Wire(ui);
        // OptionMenu is not assigned above, so it gets its object from Wire; it starts inactive.
        ui.OptionMenu.SetActive(false);
        return ui;
    }

    private static void Loading(LoadingScene scene)
    {
        Loading loading = Add<Loading>("Loading");
        loading.loadingScene = scene;
        // The slider is its own root object, not a child of Loading.
        loading.processBar = Add<UISlider>("processBar");
    }

    private static void Menu()
    {
        Common();
        UI(false);
        ScreenInit screen = Add<ScreenInit>("ScreenInit");
        screen.topbarC = Make("topbarC").transform;
        screen.title = Make("title").transform;
        screen.bottom = Make("bottom").transform;
        screen.modeC = Panel(Make("modeC")).transform;
        screen.levelC = Panel(Make("levelC")).transform;
        screen.ShopC = Panel(Make("ShopC")).transform;
        Cloud cloud = Add<Cloud>("Cloud");
        // The cloud's bounds are two bare objects at x = -10 and x = 10.
        cloud.leftBoundPos = Place("leftBoundPos", new Vector3(-10f, 0f, 0f));
        cloud.rightBoundPos = Place("rightBoundPos", new Vector3(10f, 0f, 0f));
        Add<BGWeapon>("BGWeapon").rotateSpeed = 1f;
    }

    private static void Level()
    {
        Common();
        // The player is one object tagged Player that carries the FPS scripts, the input and data
        // scripts, and a Collider.
        GameObject player = Make("!!!FPS Player", "Player");
        FPSPlayer fps = player.AddComponent<FPSPlayer>();
        InputControl input = player.AddComponent<InputControl>();
        PlayerDataManager data = player.AddComponent<PlayerDataManager>();
        FPSRigidBodyWalker walker = player.AddComponent<FPSRigidBodyWalker>();
        player.AddComponent<Collider>();
        Add<Rigidbody>("!!!FPS Camera");
        Add<HUDText>("hudtext").gameObject.AddComponent<UIFollowTarget>();

        data.player = fps;
        data.weaponsManager = Add<PlayerWeapons>("weaponsManager");
        foreach (string weapon in Enum.GetNames(typeof(WeaponType)))
        {
            // Each WeaponType name gets one child of weaponsManager, in enum order, each with 999
            // ammo.
            Add<WeaponBehavior>(weapon, "Untagged", data.weaponsManager.transform).ammo = 999;
        }
        // Wire runs after player and weaponsManager are set, so only the remaining object fields
        // get placeholders.
        Wire(data);
        Make("heal");
        Make("shield");

        GameObject mobileInput = Make("mobileInput", "MobileInput");
        mobileInput.AddComponent<MobileInputBtn>().inputcom = input;
        mobileInput.AddComponent<PlayerMoveControl>().player = player;
        mobileInput.AddComponent<CameraLookControl>().player = player;

        // Flagged by Engine.Template, like lastBullet, levelLoadFade and the zombies.
        // Engine.Instantiate copies such a hierarchy and remaps references inside it, so a zombie
        // clone's HeadShoot.AI points to the clone's own ZombieAI. liquidObj lies outside the
        // zombie, so it keeps pointing at this object.
        GameObject liquid = Engine.Template(Make("liquid"));
        liquid.AddComponent<Liquid>();
        liquid.AddComponent<AudioSource>();
        GameObject manager = Make("GameLogicManager", "GameLogicManager");
        GameLogicManager logic = manager.AddComponent<GameLogicManager>();
        manager.AddComponent<AudioSource>();
        logic.player = player;
        logic.attackPlayer = player;
        logic.FPSWalkerComponent = walker;
        logic.mobileInput = mobileInput;
        // The doors stand at z = 3 and z = -3, both tagged AttackDoor.
        logic.attackDoor_1 = Door("attackDoor_1", 3f);
        logic.attackDoor_2 = Door("attackDoor_2", -3f);
        // Five spawn points at x = 4i - 8: i = 0 gives -8 and i = 4 gives 8, all at z = 20.
        logic.zombie_pos = Enumerable.Range(0, 5).Select(i => Place("zombie_pos_" + i, new Vector3(4f * i - 8f, 0f, 20f))).ToArray();
        // Each NPCType name gets one zombie template, in enum order, named with a Nav suffix.
        logic.zombieObjects = Enum.GetNames(typeof(NPCType)).Select(type => Zombie(type + "Nav", liquid)).ToArray();
        logic.lastBullet = Engine.Template(Make("lastBullet"));
        logic.lastBullet.AddComponent<LastBullet>();
        logic.levelLoadFadeObj = Engine.Template(Make("levelLoadFade"));
        logic.levelLoadFadeObj.AddComponent<LevelLoadFade>();
        logic.SlideGuider = Panel(Make("SlideGuider"));
        logic.ShootGuider = Panel(Make("ShootGuider"));
        logic.ZoomGuider = Panel(Make("ZoomGuider"));
        logic.MissionCompletePanel = Panel(Make("MissionCompletePanel"));
        logic.MissionFailPanel = Panel(Make("MissionFailPanel"));
        logic.gameHud = Make("gameHud");
        TweenPosition hud = logic.gameHud.AddComponent<TweenPosition>();
        hud.from = new Vector3(0f, -200f, 0f);
        // The HUD starts at its tween's from point, 200 units down. Its to stays zero, so
        // PlayForward brings it to its local origin.
        logic.gameHud.transform.localPosition = hud.from;
        // Wire comes last so the fields set above keep their values.
        Wire(logic);

        // In a level, ScreenInit gets only gameHud; fields that the menu sets, such as modeC, stay
        // unset here.
        Add<ScreenInit>("ScreenInit").gameHud = logic.gameHud.transform;
        Add<Weather>("Weather");
        UI(true);
    }

    private static GameObject Door(string name, float z)
    {
        GameObject door = Make(name, "AttackDoor");
        door.transform.position = new Vector3(0f, 0f, z);
        // The door's hitpoint slider is a child object named bar.
        door.AddComponent<Door>().npcHitpointBar = Add<UISlider>("bar", "Untagged", door.transform);
        return door;
    }

    private static GameObject Zombie(string name, GameObject liquid)
    {
        // Each zombie template gets fixed stats, its own new clips and three children: head,
        // AttackRangeBox and npcHitpointBar. The first two point back at its ZombieAI.
        GameObject zombie = Engine.Template(Make(name));
        ZombieAI ai = zombie.AddComponent<ZombieAI>();
        zombie.AddComponent<NavMeshAgent>();
        zombie.AddComponent<Animator>();
        ai.hitRangeChaCom = zombie.AddComponent<CharacterController>();
        ai.hitpoint = 100;
        ai.attack = 10;
        ai.speed = 10f;
        ai.attackRange = 1.5f;
        ai.liquidObj = liquid;
        ai.deadSound = Clip("deadSound");
        ai.deadSound_2 = Clip("deadSound_2");
        ai.deadSound_girl = Clip("deadSound_girl");
        ai.attackDoorSound = Clip("attackDoorSound");
        Add<HeadShoot>("head", "Untagged", zombie.transform).AI = ai;
        Add<AttackRangeBox>("AttackRangeBox", "Untagged", zombie.transform).ai = ai;
        ai.npcHitpointBar = Add<UISlider>("npcHitpointBar", "Untagged", zombie.transform);
        return zombie;
    }
}
