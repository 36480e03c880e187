/*
 * Plays game levels through the Host harness and asserts on the resulting state. Host.Level loads
 * a mode and level, optionally running a setup callback first. Host.Zombies lists the zombies
 * currently on the field, and Host.Shoot applies damage to one of them. Host.Run executes text
 * commands such as "wait", "send" and "set" and returns their log, which tests search for
 * "Android: SendToAndroidWithItemInfo" lines. Each test starts from its own Host.Level call, and
 * the later asserts in a test depend on the commands before them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Places the first zombie one unit from the origin and waits 0.05 s so its AI can react before
    /// the caller checks for the Attack state.
    /// </summary>
    private static ZombieAI NextToPlayer()
    {
        ZombieAI zombie = Host.Zombies()[0];
        zombie.transform.position = new Vector3(0f, 0f, 1f);
        Host.Run("wait 0.05");
        return zombie;
    }

    /// <summary>
    /// Sets every zombie's attack to 250 and moves it to z = 4, the same spot where Job18 sees a
    /// single zombie damage the door. After 1.1 s of play it returns the log, so callers can add it
    /// to the output of later waits.
    /// </summary>
    private static string BreakDoor()
    {
        Host.Zombies().ForEach(ai => { ai.attack = 250; ai.transform.position = new Vector3(0f, 0f, 4f); });
        return Host.Run("wait 1.1");
    }

    /// <summary>
    /// Hunt mode aims every zombie at the player with a plain attack and spawns the five near their
    /// zombie_pos points. Defend mode aims them at the doors.
    /// </summary>
    [Fact]
    public void Job14_LevelStart()
    {
        GameLogicManager logic = Host.Level(GameMode.HuntMode, 3);
        Assert.Equal("0/3", logic.currentWaveLabel.text);
        Assert.False(Host.Active("attackDoor_1"));
        Assert.All(Host.Zombies(), ai => Assert.Same(logic.player, ai.attackTarget));
        Assert.All(Host.Zombies(), ai => Assert.Equal(AttackType.Attack, ai.attackType));
        Assert.All(Enumerable.Range(0, 5), i => Assert.InRange(Vector3.Distance(Host.Zombies()[i].transform.position, logic.zombie_pos[i].position), 0f, 2f));

        logic = Host.Level(GameMode.DefendMode, 3);
        Assert.All(Host.Zombies(), ai => Assert.Same(logic.attackDoor_1, ai.attackTarget));

        // The set collects target names over four separate loads of defend level 20, so both doors
        // must be chosen at least once. Sorting the names makes the comparison independent of
        // which door appeared first.
        HashSet<string> targets = new HashSet<string>();
        for (int i = 0; i < 4; i++)
        {
            Host.Level(GameMode.DefendMode, 20);
            Host.Zombies().ForEach(ai => targets.Add(ai.attackTarget.name));
        }
        Assert.Equal(new[] { "attackDoor_1", "attackDoor_2" }, targets.OrderBy(name => name));
        Assert.All(Host.Zombies(), ai => Assert.Equal(AttackType.Acid, ai.attackType));
    }

    /// <summary>
    /// Each row gives a level, its total zombieNumber, how many NPCType values may spawn, and the
    /// wave label. For example, level 2 allows kinds 0 to 2 and shows "0/1". Five zombies are
    /// always on the field at once.
    /// </summary>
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
        // The zombie's enum type is recovered from its instance name by removing the "Nav(Clone)"
        // suffix.
        Assert.All(Host.Zombies(), ai => Assert.InRange((int)Enum.Parse<NPCType>(ai.name.Replace("Nav(Clone)", "")), 0, kinds - 1));
    }

    /// <summary>
    /// On level 1 the tutorial pauses time at about 2.5 s and shows the slide, shoot and zoom
    /// guiders in turn, one per confirm. The HUD sits at y = -200 until the last confirm restores
    /// time scale 1.
    /// </summary>
    [Fact]
    public void Job15_TutorialOnLevel1()
    {
        GameLogicManager logic = Host.Level(GameMode.HuntMode, 1);
        Assert.Equal(7f, logic.player.GetComponent<FPSPlayer>().reticleShowTime);

        Host.Run("wait 2.5");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(Vector3.one, logic.SlideGuider.transform.localScale);
        // After three more seconds the shoot guider is still hidden, because each guider waits for
        // the previous confirm rather than a timer.
        Host.Run("wait 3");
        Assert.Equal(Vector3.zero, logic.ShootGuider.transform.localScale);

        Host.Run("send GameLogicManager OnSlideGuiderConfirmDown", "wait 2.5");
        Assert.Equal(Vector3.zero, logic.SlideGuider.transform.localScale);
        Assert.Equal(Vector3.one, logic.ShootGuider.transform.localScale);
        Assert.Equal(0f, Time.timeScale);

        Host.Run("send GameLogicManager OnShootGuiderConfirmDown", "wait 2.5");
        Assert.Equal(Vector3.one, logic.ZoomGuider.transform.localScale);
        Assert.Equal(new Vector3(0f, -200f, 0f), logic.gameHud.transform.localPosition);

        Host.Run("send GameLogicManager OnZoomGuiderConfirmDown", "wait 0.5");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(Vector3.zero, logic.gameHud.transform.localPosition);
    }

    /// <summary>
    /// A zombie walks more than one unit toward lower z in a second while chasing. A 30-damage hit
    /// stops it, with NavMeshAgent speed 0, for under a second. Near the player it attacks, and a
    /// 100-damage shot kills it.
    /// </summary>
    [Fact]
    public void Job16_ZombieBehaviour()
    {
        GameLogicManager logic = Host.Level(GameMode.HuntMode, 2);
        ZombieAI zombie = Host.Zombies()[0];
        Animator animator = zombie.GetComponent<Animator>();
        float start = zombie.transform.position.z;
        Host.Run("wait 1");
        Assert.True(zombie.transform.position.z < start - 1f);
        Assert.Equal(NPCState.Chase, zombie.curState);
        Assert.True(animator.GetBool("canWalk") || animator.GetBool("canRun") || animator.GetBool("canCrawl"));

        Host.Shoot(zombie, 30);
        Host.Run("wait 0.05");
        Assert.Equal(NPCState.Hit, zombie.curState);
        Assert.Equal(0f, zombie.GetComponent<NavMeshAgent>().speed);
        Host.Run("wait 1");
        Assert.Equal(NPCState.Chase, zombie.curState);

        zombie = NextToPlayer();
        Assert.Equal(NPCState.Attack, zombie.curState);
        Assert.True(animator.GetBool("canAttack"));

        Host.Shoot(zombie, 100);
        Host.Run("wait 0.05");
        Assert.Equal(NPCState.Dead, zombie.curState);
        Assert.True(animator.GetBool("canDead"));
        Host.Run("wait 4");
        // Unity's bool conversion of a destroyed object is false, so this checks that the dead
        // zombie is gone within four seconds.
        Assert.False(zombie);
    }

    /// <summary>
    /// Two 10-damage hits take hit points from 100 to 80. The Hit state must last 59 to 61 frames
    /// before the zombie resumes attacking, and the limit of 70 frames guarantees the loop ends.
    /// Shooting a dead zombie again adds neither a kill nor money, so the balance is 1200 + 10.
    /// </summary>
    [Fact]
    public void ZombieHitsStaggerThenReturnAndHitsOnTheDeadCountNothing()
    {
        GameLogicManager logic = Host.Level(GameMode.HuntMode, 2);
        ZombieAI zombie = NextToPlayer();
        Host.Shoot(zombie, 10);
        Host.Shoot(zombie, 10);
        int frames = 0;
        for (; zombie.curState == NPCState.Hit && frames < 70; frames++)
        {
            Engine.Frame();
        }
        Assert.InRange(frames, 59, 61);
        Assert.Equal(NPCState.Attack, zombie.curState);
        Assert.Equal(80, zombie.hitpoint);

        Host.Shoot(zombie);
        Host.Shoot(zombie);
        Assert.Equal(1, logic.killNumber);
        Assert.Equal(1210, PlayerPrefs.GetInt("Money"));
    }

    /// <summary>
    /// A single hit of 500 or more is reported as a head shot. A hit of 499 instead shows the $10
    /// reward.
    /// </summary>
    [Theory]
    [InlineData(499, "HUD: $10")]
    [InlineData(500, "HUD: Head Shoot!")]
    public void DamageOf500OrMoreCountsAHeadShot(int damage, string hud)
    {
        Host.Level(GameMode.HuntMode, 2);
        string output = Host.Run("send head ApplyDamage " + damage);

        Assert.Contains(hud, output);
    }

    [Fact]
    public void Job17_ShootingZombies()
    {
        GameLogicManager logic = Host.Level(GameMode.HuntMode, 3);
        // Sets the pistol's ammo before the sixteen shots below.
        Host.Run("set M1911 ammo 969");
        // The two 60-damage shots kill the first zombie, and each later shot without a damage
        // value kills the zombie then at index 0. That gives five kills, which clears the first
        // wave and spawns five more.
        Host.Shoot(Host.Zombies()[0], 60);
        Host.Shoot(Host.Zombies()[0], 60);
        for (int i = 0; i < 4; i++)
        {
            Host.Shoot(Host.Zombies()[0]);
        }
        Assert.Equal(5, logic.killNumber);
        Assert.Equal("1/3", logic.currentWaveLabel.text);
        Assert.Equal(5, Host.Zombies().Count);
        Assert.Equal(1250, PlayerPrefs.GetInt("Money"));

        // Ten more kills bring the total to 15 and finish level 3. The expected money adds the 150
        // shown in MoneyRewardLabel to the start balance, plus 40 * 14 = 560, for 1910 in all.
        // Completing level 3 unlocks level 4.
        for (int i = 0; i < 10; i++)
        {
            Host.Run("wait 0.02");
            Host.Shoot(Host.Zombies()[0]);
        }
        string output = Host.Run("wait 2.5");
        Assert.Contains("Android: SendToAndroidWithItemInfo MissionCompleteScene", output);
        Assert.Equal(Vector3.one, logic.MissionCompletePanel.transform.localScale);
        Assert.Equal("15", logic.KillZombiesWinLabel.text);
        Assert.Equal("53%", logic.ShootRateWinLabel.text);
        Assert.Equal("47%", logic.HeadShootTimesWinLabel.text);
        Assert.Equal("150", logic.MoneyRewardLabel.text);
        Assert.Equal(1200 + 150 + 40 * 14, PlayerPrefs.GetInt("Money"));
        Assert.Equal(4, GlobalDataManager.GetLevelData(GameMode.HuntMode, true));
        Assert.False(Host.Active("mobileInput"));
    }

    /// <summary>
    /// Killing three of the five zombies leaves two alive and does not advance the wave, so a new
    /// wave only spawns once the whole group is dead.
    /// </summary>
    [Fact]
    public void KillsBetweenWavesSpawnNothing()
    {
        GameLogicManager logic = Host.Level(GameMode.HuntMode, 3);
        Host.Shoot(Host.Zombies()[0]);
        Host.Shoot(Host.Zombies()[0]);
        Host.Shoot(Host.Zombies()[0]);

        Assert.Equal(2, Host.Zombies().Count);
        Assert.Equal("0/3", logic.currentWaveLabel.text);
    }

    /// <summary>
    /// One zombie at the door for 1.5 s brings doorLife to 990 and the bar to 0.99, which is
    /// consistent with a full life of 1000. After one kill, BreakDoor ends the game with the fail
    /// panel, a kill count of 1, and player input disabled.
    /// </summary>
    [Fact]
    public void Job18_DefendADoor()
    {
        GameLogicManager logic = Host.Level(GameMode.DefendMode, 2);
        Door door = logic.attackDoor_1.GetComponent<Door>();
        Host.Zombies()[0].transform.position = new Vector3(0f, 0f, 4f);
        Host.Run("wait 1.5");
        Assert.Equal(990, door.doorLife);
        Assert.Equal(0.99f, door.npcHitpointBar.value);

        Host.Shoot(Host.Zombies()[1]);
        string output = BreakDoor() + Host.Run("wait 2");
        Assert.True(logic.isEndGame);
        Assert.Equal(Vector3.one, logic.MissionFailPanel.transform.localScale);
        Assert.Equal("1", logic.KillZombiesFailLabel.text);
        Assert.Contains("Android: SendToAndroidWithItemInfo MissionFailScene", output);
        Assert.False(logic.player.GetComponent<InputControl>().enabled);
    }

    /// <summary>
    /// Over 4.1 s of play after the door breaks, exactly one log line may mention MissionFailScene.
    /// </summary>
    [Fact]
    public void BrokenDoorOpensTheFailMenuOnce()
    {
        Host.Level(GameMode.DefendMode, 2);
        string output = BreakDoor() + Host.Run("wait 3");

        Assert.Single(output.Split('\n'), line => line.Contains("MissionFailScene"));
    }

    /// <summary>
    /// In defend level 2, the fifth zombie survives the normal shot: it is tagged LastZombie and
    /// keeps hit points. About 2.2 s later it is dead, no LastBullet object remains, and the
    /// mission completes. Both the max and current defend levels become 3.
    /// </summary>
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
        Assert.DoesNotContain(Engine.SceneObjects, go => go.GetComponent<LastBullet>());
        Assert.Contains("Android: SendToAndroidWithItemInfo MissionCompleteScene", output);
        Assert.Equal("5", logic.KillZombiesWinLabel.text);
        Assert.Equal(3, GlobalDataManager.GetLevelData(GameMode.DefendMode, true));
        Assert.Equal(3, GlobalDataManager.GetLevelData(GameMode.DefendMode, false));
    }

    /// <summary>
    /// A trigger from the attack box hurts the player only when a zombie is close: 0 damage when
    /// far and 10 when adjacent. An acid blob spawned at the second zombie moves toward lower z. It
    /// deals 20 damage between 1.9 and 2.1 s and is destroyed within 5.1 s.
    /// </summary>
    [Fact]
    public void Job20_ZombiesHurtThePlayer()
    {
        GameLogicManager logic = Host.Level(GameMode.HuntMode, 2);
        FPSPlayer player = logic.player.GetComponent<FPSPlayer>();
        Host.Run("send AttackRangeBox OnTriggerEnter \"!!!FPS Player\"");
        Assert.Equal(100f, player.hitPoints);

        NextToPlayer();
        Host.Run("send AttackRangeBox OnTriggerEnter \"!!!FPS Player\"");
        Assert.Equal(90f, player.hitPoints);

        ZombieAI zombie = Host.Zombies()[1];
        GameObject blob = (GameObject)UnityEngine.Object.Instantiate(zombie.liquidObj, zombie.transform.position, Quaternion.identity);
        Host.Run("wait 1.9");
        Assert.Equal(90f, player.hitPoints);
        Assert.True(blob.transform.position.z < zombie.transform.position.z);
        Host.Run("wait 0.2");
        Assert.Equal(70f, player.hitPoints);
        Host.Run("wait 3");
        Assert.False(blob);
    }

    [Fact]
    public void Job21_PlayerKitInTheLevel()
    {
        // The callback saves equipment, weapon damage, heal count and music settings before the
        // level loads, so the level reads these values at start.
        GameLogicManager logic = Host.Level(GameMode.HuntMode, 2, () =>
        {
            GlobalDataManager.SaveGameData(DataType.EquipeSubWeapon, 2);
            GlobalDataManager.SaveWeaponData(WeaponType.MP5, WeaponAttribute.Damage, 40, false);
            GlobalDataManager.SaveGameData(DataType.HealNumber, 1);
            GlobalDataManager.SaveGameData(DataType.Music, 0);
        });
        FPSPlayer player = logic.player.GetComponent<FPSPlayer>();
        PlayerDataManager kit = logic.player.GetComponent<PlayerDataManager>();
        WeaponBehavior mp5 = Host.Find<WeaponBehavior>("MP5");

        Assert.Equal(1, Host.Find<PlayerWeapons>("weaponsManager").firstWeapon);
        Assert.True(mp5.haveWeapon);
        Assert.Equal(40f, mp5.damage);
        Assert.Equal(20, mp5.bulletsLeft);
        Assert.Equal(50f, mp5.zoomFOV);
        Assert.Equal(6, Host.Find<WeaponBehavior>("M1911").bulletsPerClip);
        Assert.False(Host.Find<WeaponBehavior>("AK47").haveWeapon);
        Assert.Equal("1", kit.healLabel.text);
        Assert.Equal(0f, Host.Find<AudioSource>("AudioManager").volume);
        Assert.True(Camera.main.GetComponent<AudioListener>().enabled);

        // Healing at 30 hit points restores 100 and spends the single heal. A second heal at a
        // count of 0 leaves 50 hit points, while the shield switches on and ShieldNumber drops
        // from its default of 2 to 1.
        player.hitPoints = 30f;
        Host.Run("send \"!!!FPS Player\" UseItem heal", "wait 0.05");
        Assert.Equal(100f, player.hitPoints);
        Assert.Equal("0", kit.healLabel.text);
        player.hitPoints = 50f;
        Host.Run("send \"!!!FPS Player\" UseItem heal", "send \"!!!FPS Player\" UseItem shield", "wait 0.05");
        Assert.Equal(50f, player.hitPoints);
        Assert.Equal(0.5f, kit.hitpointBar.value);
        Assert.True(kit.isShieldOn);
        Assert.Equal(1, PlayerPrefs.GetInt("ShieldNumber"));
    }

    /// <summary>
    /// When no main weapon is equipped (-1), sub weapon 3 becomes the first weapon drawn
    /// (firstWeapon 4), and the M1911 is not owned.
    /// </summary>
    [Fact]
    public void WithNoMainWeaponTheSubWeaponIsDrawnFirst()
    {
        Host.Level(GameMode.HuntMode, 2, () =>
        {
            GlobalDataManager.SaveGameData(DataType.EquipeMainWeapon, -1);
            GlobalDataManager.SaveGameData(DataType.EquipeSubWeapon, 3);
        });

        Assert.Equal(4, Host.Find<PlayerWeapons>("weaponsManager").firstWeapon);
        Assert.True(Host.Find<WeaponBehavior>("AK47").haveWeapon);
        Assert.False(Host.Find<WeaponBehavior>("M1911").haveWeapon);
    }

    /// <summary>
    /// Pausing stops time and zombie movement, hides the reticle and reports PauseScene. Resuming
    /// restores all three and reports ResumeBtn.
    /// </summary>
    [Fact]
    public void Job22_PauseAndResume()
    {
        GameLogicManager logic = Host.Level(GameMode.HuntMode, 2);
        ZombieAI zombie = Host.Zombies()[0];
        string output = Host.Run("send GameLogicManager OnGamePause");
        Vector3 paused = zombie.transform.position;
        Host.Run("wait 1");
        Assert.Equal(paused, zombie.transform.position);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(logic.player.GetComponent<FPSPlayer>().reticleVisible);
        Assert.Contains("PauseScene", output);

        output = Host.Run("send GameLogicManager OnGameResume", "wait 0.5");
        Assert.NotEqual(paused, zombie.transform.position);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(logic.player.GetComponent<FPSPlayer>().reticleVisible);
        Assert.Contains("ResumeBtn", output);
    }

    /// <summary>
    /// After all five zombies die, Next hides the complete panel and loads a level with 15 zombies.
    /// Retry resets kills and the field. Back to main loads the loading menu.
    /// </summary>
    [Fact]
    public void Job23_EndMenu()
    {
        GameLogicManager logic = Host.Level(GameMode.HuntMode, 2);
        Host.Zombies().ForEach(ai => Host.Shoot(ai));
        Host.Run("wait 2.1", "send GameLogicManager OnNextDown");
        Assert.False(logic.MissionCompletePanel.activeSelf);
        Host.Run("wait 2.1");
        // The GameLogicManager is fetched again because the one held before belongs to the scene
        // that was unloaded.
        logic = Host.Find<GameLogicManager>("GameLogicManager");
        Assert.Equal(15, logic.zombieNumber);

        Host.Shoot(Host.Zombies()[0]);
        Host.Run("send GameLogicManager OnRetryDown", "wait 2.1");
        Assert.Equal(0, Host.Find<GameLogicManager>("GameLogicManager").killNumber);
        Assert.Equal(5, Host.Zombies().Count);

        Host.Run("send GameLogicManager OnBackMainDown", "wait 0.02");
        Assert.Equal("_loading_menu", Application.loadedLevelName);
    }

    /// <summary>
    /// Touch buttons set their input flags on down and clear them on up. Only the PlayerMoveControl
    /// joystick feeds moveInput, scaled by 0.7: (1, 0.5) becomes (0.7, 0.35).
    /// </summary>
    [Fact]
    public void Job24_TouchControls()
    {
        GameLogicManager logic = Host.Level(GameMode.HuntMode, 2);
        InputControl input = logic.player.GetComponent<InputControl>();
        Host.Run("send mobileInput OnFireDown", "send mobileInput OnNextWeaponDown", "send mobileInput OnReloadDown", "send mobileInput OnZoomDown");
        Assert.True(input.fireHold && input.selectNextPress && input.reloadPress && input.zoomHold);
        Host.Run("send mobileInput OnFireUp", "send mobileInput OnNextWeaponUp", "send mobileInput OnReloadUp", "send mobileInput OnZoomUp");
        Assert.False(input.fireHold || input.selectNextPress || input.reloadPress || input.zoomHold);

        Host.Run("joystick PlayerMoveControl 1 0.5", "joystick OtherJoystick 0.2 0.2");
        Assert.Equal(new Vector2(0.7f, 0.35f), input.moveInput);
        Host.Run("joystickend PlayerMoveControl");
        Assert.Equal(new Vector2(0f, 0f), input.moveInput);

        // A touch delta of (10, -5) times 0.22 and 0.65 gives look values of 1.43 and -0.715,
        // checked to four decimals. Lifting the touch resets them.
        Host.Run("touch 10 -5");
        Assert.Equal(10f * 0.22f * 0.65f, input.LookXTMP, 4);
        Assert.Equal(-5f * 0.22f * 0.65f, input.LookYTMP, 4);
        Host.Run("touchup");
        Assert.Equal(0f, input.LookXTMP);
    }
}
