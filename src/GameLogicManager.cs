/*
 * Runs one level of the zombie game: Awake reads the mode and level, sizes the level from a table,
 * spawns the first wave, and then either starts the tutorial chain or slides the HUD in. The
 * public GetDead, GetHit and GetHeadShoot methods count kills, hits and headshots. GetDead spawns
 * the next wave once the current one is cleared and ends the level when the kill total is reached.
 * Door ends it on failure through the same ShowEndMenu. ShowEndMenu locks input, sets isEndGame,
 * computes the rates and, after a delay, shows the result panel. Button handlers cover retry,
 * next, main menu, pause and resume.
 */
using System;
using System.Collections;
using UnityEngine;

public class GameLogicManager : MonoBehaviour
{


	/// <summary>
	/// Init overwrites this from the current level before Awake tests it, so only level 1 of each
	/// mode runs the guide, whatever the inspector holds.
	/// </summary>
	public bool useGuider = false; //要引导则置为true
	public GameObject SlideGuider;
	public GameObject ShootGuider;
	public GameObject ZoomGuider;
	private int currentMode;
	private int currentLevel;
	private int currentWave;
	[HideInInspector]
	public int zombieNumber;	//本关生成的僵尸总数
	private int zombieType;		//本关生成的僵尸种类，会随关卡而改
	[HideInInspector]
	public int killNumber;		//本关打掉的僵尸数
	private float shootRate;	//射击命中率
	private int shootTimes;		//射击总次数
	private int hitZombieTimes;	//射中僵尸次数
	private int headShootTimes;	//爆头次数
	private float headShootRate;//爆头率
	/// <summary>
	/// Size of every spawned wave; zombieNumber divided by it gives the wave total on the label,
	/// for example 15 / 5 = 3.
	/// </summary>
	private int zombieNumberEachWave;	//每波生成的僵尸数
	private GameObject attackTarget;	//僵尸的攻击目标
	[HideInInspector]
	public bool isEndGame = false;		//是否通关
	private GameObject attackDoor;
	public GameObject attackDoor_1;
	public GameObject attackDoor_2;
	public GameObject attackPlayer;
	public GameObject[] zombieObjects;
	public UILabel killNumberLabel;
	public UILabel currentWaveLabel;
	public UILabel KillZombiesFailLabel;
	public UILabel ShootRateFailLabel;
	public UILabel HeadShootTimesFailLabel;
	public UILabel KillZombiesWinLabel;
	public UILabel ShootRateWinLabel;
	public UILabel HeadShootTimesWinLabel;
	public UILabel MoneyRewardLabel;
	public GameObject MissionCompletePanel;
	public GameObject MissionFailPanel;
	public GameObject gameHud;
	public GameObject levelLoadFadeObj;
	public FPSRigidBodyWalker FPSWalkerComponent;
	public GameObject player;
	public AudioClip missionCompleteSound;
	public AudioClip missionFailSound;
	public GameObject lastBullet;
	/// <summary>
	/// Indexed by a zombie's position within its wave, so it needs at least zombieNumberEachWave
	/// entries; each wave reuses the same spawn points.
	/// </summary>
	public Transform[] zombie_pos;
	public GameObject mobileInput;
	public GameObject mobileInput_2;

	private void Awake()
	{
		//游戏资源初始化
		Init();
		
		isEndGame = false;

		// The guide path hides the HUD and shows three prompts in turn; the HUD only slides back
		// in after the last prompt is confirmed.
		if (useGuider)
		{
			StartCoroutine(StartUserGuid(2.0f));
			player.GetComponent<FPSPlayer>().reticleShowTime = 7.0f;
		}
		else
		{
			gameHud.GetComponent<TweenPosition>().PlayForward();
		}
	}
	void Start()
	{
		SendToAndroid.Instance.SendToAndroidWithItemInfo (SendToAndroid.Instance.GameScene);
	}
	/// <summary>
	/// 游戏资源初始化
	/// </summary>
	private void Init()
	{
		currentMode = GlobalDataManager.GetGameData (DataType.GameMode);
		currentLevel = GlobalDataManager.GetLevelData ((GameMode)currentMode, false);
		currentWave = 0;
		killNumberLabel.text = "0";

		if (currentLevel == 1) //每种模式第一关出现引导
		{
			useGuider=true;
		}
		else
		{
			useGuider=false;
		}
		
		// Level table for levels 1 to 50: level 4, for example, gives 15 zombies of 4 kinds in 3
		// waves of 5.
		if(currentLevel<=10)
		{
			zombieNumberEachWave = 5;			//初始时，每波僵尸数为5
			if (currentLevel <= 2)
			{
				zombieNumber = 5;
				zombieType = 3;
			}
			else if(currentLevel <= 5)
			{
				zombieNumber = 15;
				zombieType = 4;
			}
			else
			{
				zombieNumber = 25;
				zombieType = 4;
			}	
		}
		else if(currentLevel <= 20)
		{
			zombieNumberEachWave = 5;
			zombieNumber = 40;
			zombieType = 5;
		}
		else if(currentLevel <=30)
		{
			zombieNumberEachWave = 5; 
			zombieNumber = 50;
			zombieType = 5;
		}
		else if(currentLevel <=40)
		{
			zombieNumberEachWave = 5;
			zombieNumber = 55;
			zombieType = 5;
		}
		else if(currentLevel <=50)
		{
			zombieNumberEachWave = 5;
			zombieNumber = 60;
			zombieType = 6;
		}
		killNumber = 0;
		
		// The label starts at 0 completed waves out of the total, for example "0/3".
		currentWaveLabel.text = "0/" + (zombieNumber / zombieNumberEachWave).ToString();
		// Only the first wave is spawned here; GetDead spawns each later wave.
		GenerateZombie ((GameMode)currentMode, zombieNumberEachWave);	//生成僵尸
		headShootTimes = 0;

		// The doors are deactivated, not destroyed, so GenerateZombie's null check on them still
		// passes in hunt mode.
		if (currentMode == (int)GameMode.HuntMode)
		{
			attackDoor_1.SetActive(false);
			attackDoor_2.SetActive(false);
		}
	}
	/// <summary>
	/// 生成僵尸
	/// </summary>
	/// <param name="mode">当前游戏模式</param>
	/// <param name="zombieNum">本波生成僵尸总数</param>
	private void GenerateZombie(GameMode mode,int zombieNum)
	{
		// Either guard returns before any zombie is created, so that wave spawns nothing.
		if (zombieObjects.Length == 0)
		{
			Debug.LogError("生成僵尸对象出错：僵尸实例为空！");
			return;
		}
		if (attackDoor_1 == null || attackDoor_2 == null || attackPlayer == null)
		{
			Debug.LogError("生成僵尸攻击目标出错：目标实例为空！");
			return;
		}
		
		Debug.Log("当前关卡：" + currentLevel.ToString());
		for(int i=0;i<zombieNum;i++)
		{
			if(currentLevel>=15)
			{
				// The integer Range excludes 4, so the roll is 2 or 3, and from level 15 on each
				// zombie picks the second door about half the time.
				int doorRoll = UnityEngine.Random.Range(2,4);
				if(doorRoll==3)
				{
					attackDoor = attackDoor_2;
				}
				else
				{
					attackDoor = attackDoor_1;
				}

			}
			else
			{
				attackDoor = attackDoor_1;
			}

			// The target is chosen per zombie; any other mode logs an error and leaves
			// attackTarget as it was.
			switch (mode)
			{
				case GameMode.DefendMode:
					attackTarget = attackDoor;
					break;
				case GameMode.HuntMode:
					attackTarget = attackPlayer;
					break;
				default:
					Debug.LogError("僵尸没有攻击目标！");	//若没找到攻击目标（无意义模式下运行）
					break;
			}
			// The integer Range excludes zombieType, so indices run from 0 to zombieType − 1, and
			// zombieObjects needs at least that many prefabs (6 from level 41 on).
			int zombieNo = UnityEngine.Random.Range(0, zombieType);
			//随机生成僵尸在水平方向上的偏移量，高度为0
			Vector3 randomPos = new Vector3(UnityEngine.Random.Range(-1.0f, 1.2f), 0.0f, UnityEngine.Random.Range(-1.0f, 1.2f));
			//要生成的僵尸的模型，生成僵尸的地点和旋转完全同为僵尸出生点，然后加上随机出来的偏移量
			GameObject zombie = Instantiate(zombieObjects[zombieNo], zombie_pos[i].position + randomPos, zombie_pos[i].rotation) as GameObject;
			
			if (zombie.GetComponent<ZombieAI>())
			{
				zombie.GetComponent<ZombieAI>().attackTarget = attackTarget;
			}
			// Integer division: levels 1–49 add 0 and level 50 adds 10.
			zombie.GetComponent<ZombieAI>().speed += currentLevel / 50 * 10;
			if(currentLevel>=10)
			{
				zombie.GetComponent<ZombieAI>().attackType = AttackType.Acid;
			}
			else
			{
				zombie.GetComponent<ZombieAI>().attackType = AttackType.Attack;
			}

			// At level 10 with a roll of 0, the factor is 1 + (8 + 0) / 50 × 0.9 = 1.144; rolls
			// run from 0 to 14.
			zombie.GetComponent<Animator>().speed *= 1.0f + (currentLevel * 0.8f + UnityEngine.Random.Range(0, 15)) / 50.0f * 0.9f;	//设置僵尸的动画速度
			//随机生成僵尸移动方式
			int moveState = UnityEngine.Random.Range(1, 4);	//1-3
			if (moveState == 2)
			{
				zombie.GetComponent<ZombieAI>().moveType = MoveType.Run;
				zombie.GetComponent<ZombieAI>().speed += UnityEngine.Random.Range(0.7f, 1.2f);
			}
			else if (moveState == 3)
			{
				zombie.GetComponent<ZombieAI>().moveType = MoveType.Crawl;
				zombie.GetComponent<ZombieAI>().speed -= UnityEngine.Random.Range(0.2f, 0.4f);
				zombie.GetComponent<ZombieAI>().SetCrawlChaCom();
			}
			else
			{
				zombie.GetComponent<ZombieAI>().moveType = MoveType.Walk;
				zombie.GetComponent<ZombieAI>().speed += UnityEngine.Random.Range(-0.2f, 0.2f);
			}
		}
	}

	/// <summary>
	/// 僵尸死亡处理
	/// </summary>
	public void GetDead()
	{
		killNumber += 1;
		killNumberLabel.text = killNumber.ToString();
		//打死一个僵尸获得10点金钱值
		player.GetComponent<PlayerDataManager>().AddMoney(10);

		// The completion test comes before the wave test, so the last kill ends the level instead
		// of spawning another wave.
		if (killNumber >= zombieNumber)	//完成本关
		{
			shootTimes = player.GetComponent<PlayerDataManager>().CalculateShootTimes();
			if (shootTimes == 0)
			{
				shootRate = 0.0f;
			}
			else
			{
				shootRate = (float)hitZombieTimes / shootTimes;
			}
			// 7 hits from 9 shots gives 0.777, rounded to 0.78 and shown as 78; ShowEndMenu
			// recomputes this through CalculateStatistic unless it returns early.
			shootRate = (float)Math.Round(shootRate, 2);	//计算命中率，并精确到2位小数
			shootRate *= 100;
			ShowEndMenu(EndType.MissionComplete);

			//本关完成，保存到下一关
			GlobalDataManager.SaveLevelData((GameMode)currentMode, currentLevel + 1, true);
			// The next level is stored under both values of SaveLevelData's flag.
			GlobalDataManager.SaveLevelData((GameMode)currentMode, currentLevel + 1, false);
		}
		//每杀一波，生成下一波
		else if (killNumber >= zombieNumberEachWave * (currentWave + 1))
		{
			GenerateZombie((GameMode)currentMode, zombieNumberEachWave);
			currentWave++;
			currentWaveLabel.text = currentWave.ToString() + "/" + (zombieNumber / zombieNumberEachWave).ToString();
		}
	}

	/// <summary>
	/// 射中僵尸处理
	/// </summary>
	public void GetHit()
	{
		hitZombieTimes += 1;
	}
	/// <summary>
	/// 爆头计数
	/// </summary>
	public void GetHeadShoot()
	{
		headShootTimes += 1;
	}

	/// <summary>
	/// 计算数据
	/// </summary>
	private void CalculateStatistic()
	{
		// Rates are relative to total shots, and the headshot bonus of 40 per headshot is paid
		// here on top of the 10 per kill from GetDead.
		shootTimes = player.GetComponent<PlayerDataManager>().CalculateShootTimes();
		if (shootTimes == 0)
		{
			shootRate = 0.0f;
			headShootRate = 0.0f;
		}
		else
		{
			shootRate = (float)hitZombieTimes / shootTimes;
			headShootRate = (float)headShootTimes / shootTimes;
		}
		shootRate = (float)Math.Round(shootRate, 2);	//计算命中率，并精确到2位小数
		shootRate *= 100;
		headShootRate = (float)Math.Round(headShootRate, 2);	//计算爆头率，并精确到2位小数
		headShootRate *= 100;

		//爆头一次获得40点金钱值
		player.GetComponent<PlayerDataManager>().AddMoney(40 * headShootTimes);	
	}

	/// <summary>
	/// 显示最后一击
	/// </summary>
	public void ShowLastBullet()
	{
		if (lastBullet)
		{
			Instantiate(lastBullet);
		}
		else
		{
			Debug.LogError("初始化最后一击子弹实例出错：实例为空！");
		}
	}

	/// <summary>
	/// 显示游戏结算菜单
	/// </summary>
	/// <param name="type">结算类型：通关/失败</param>
	public void ShowEndMenu(EndType type)
	{
		// Input is locked first, so fire, look and walk stop even if the panels are missing and
		// the method returns early below.
		gameHud.GetComponent<TweenPosition>().PlayReverse();
		
		mobileInput.SetActive(false);
		mobileInput_2.SetActive(false);
		isEndGame = true;
		player.GetComponent<InputControl>().fireHold = false;
		player.GetComponent<InputControl>().enabled = false;
		player.GetComponent<InputControl>().lookX = 0.0f;
		player.GetComponent<InputControl>().lookY = 0.0f;
		//锁住操作杆显示
		if (GameObject.FindWithTag("MobileInput"))
		{
			// FindWithTag only returns an active object, so this only catches a joystick that is
			// still showing.
			GameObject.FindWithTag("MobileInput").SetActive(false);
		}
		
		// Returning here skips both the statistics and the panel.
		if (MissionCompletePanel == null || MissionFailPanel == null)
		{
			Debug.LogError("初始化结算菜单出错：UI实例为空！");
			return;
		}
		CalculateStatistic();		//计算数据
		player.GetComponent<FPSPlayer>().HideReticle();	//隐藏准星

		//2s的延时后再弹出结算菜单
		StartCoroutine(PlayEndAnimAndShowStatistic(2f, type));
	}
	/// <summary>
	/// 播放游戏结算动画
	/// </summary>
	/// <param name="deltaTime">延时时间</param>
	/// <param name="type">结算类型：通关/结束</param>
	/// <returns></returns>
	private IEnumerator PlayEndAnimAndShowStatistic(float deltaTime, EndType type)
	{
		// WaitForSeconds runs on scaled time, so a paused game delays the panel until time
		// resumes.
		yield return new WaitForSeconds(deltaTime);

		GameObject.Find("!!!FPS Camera").GetComponent<Rigidbody>().isKinematic = true;

		//根据不同的状态设置声音
		switch (type)
		{
			case EndType.MissionComplete:
				MissionCompletePanel.GetComponent<TweenScale>().PlayForward();
				audio.clip = missionCompleteSound;
				if (!audio.isPlaying)
				{
					audio.Play();
				}
				if (KillZombiesWinLabel)
				{
					KillZombiesWinLabel.text = killNumber.ToString();
				}
				if (ShootRateWinLabel)
				{
					ShootRateWinLabel.text = shootRate.ToString("G7") + '%';
				}
				if (HeadShootTimesWinLabel)
				{
					HeadShootTimesWinLabel.text = headShootRate.ToString("G7") + '%';
				}
				if (MoneyRewardLabel)
				{
					// This shows only the kill money, killNumber × 10, without the headshot bonus
					// added in CalculateStatistic.
					MoneyRewardLabel.text = (killNumber * 10).ToString();
				}
				SendToAndroid.Instance.SendToAndroidWithItemInfo (SendToAndroid.Instance.MissionCompleteScene);
				break;
			case EndType.MissionFail:
				MissionFailPanel.GetComponent<TweenScale>().PlayForward();
				audio.clip = missionFailSound;
				if (!audio.isPlaying)
				{
					audio.Play();
				}
				if (KillZombiesFailLabel)
				{
					KillZombiesFailLabel.text = killNumber.ToString();
				}
				if (ShootRateFailLabel)
				{
					ShootRateFailLabel.text = shootRate.ToString("G7") + '%';
				}
				if (HeadShootTimesFailLabel)
				{
					HeadShootTimesFailLabel.text = headShootRate.ToString("G7") + '%';
				}
				SendToAndroid.Instance.SendToAndroidWithItemInfo (SendToAndroid.Instance.MissionFailScene);
				break;
		}
	}

	/// <summary>
	/// 开始引导
	/// </summary>
	/// <param name="deltaTime">延时时间</param>
	/// <returns></returns>
	private IEnumerator StartUserGuid(float deltaTime)
	{
		// Starts the guide chain: each prompt pauses time, and its confirm handler resumes time
		// and starts the next prompt after two seconds.
		gameHud.GetComponent<TweenPosition>().PlayReverse();
		yield return new WaitForSeconds(deltaTime);
		
		SlideGuider.GetComponent<TweenScale>().PlayForward();
		Time.timeScale = 0.0f;
	}
	/// <summary>
	/// 滑动引导
	/// </summary>
	public void OnSlideGuiderConfirmDown()
	{
		// Time must run again before the next coroutine starts, because its scaled WaitForSeconds
		// would never elapse at timeScale 0.
		Time.timeScale = 1.0f;
		SlideGuider.GetComponent<TweenScale>().PlayReverse();
		StartCoroutine(StartShootGuid(2.0f));

	}
	private IEnumerator StartShootGuid(float deltaTime)
	{
		yield return new WaitForSeconds(deltaTime);
		
		ShootGuider.GetComponent<TweenScale>().PlayForward();
		Time.timeScale = 0.0f;
	}
	/// <summary>
	/// 射击引导
	/// </summary>
	public void OnShootGuiderConfirmDown()
	{
		Time.timeScale = 1.0f;
		ShootGuider.GetComponent<TweenScale>().PlayReverse();
		StartCoroutine(StartZoomGuid(2.0f));
	}
	private IEnumerator StartZoomGuid(float deltaTime)
	{
		yield return new WaitForSeconds(deltaTime);
		
		ZoomGuider.GetComponent<TweenScale>().PlayForward();
		Time.timeScale = 0.0f;
	}
	/// <summary>
	/// 瞄准引导
	/// </summary>
	public void OnZoomGuiderConfirmDown()
	{
		Time.timeScale = 1.0f;
		ZoomGuider.GetComponent<TweenScale>().PlayReverse();

		gameHud.GetComponent<TweenPosition>().PlayForward();
	}
	/// <summary>
	/// 重玩
	/// </summary>
	public void OnRetryDown()
	{
		SendToAndroid.Instance.SendToAndroidWithItemInfo (SendToAndroid.Instance.RetryBtn);
		MissionCompletePanel.SetActive(false);
		MissionFailPanel.SetActive(false);
		// Retry and Next run the same fade-and-load call; they differ only in the event they
		// report.
		GameObject levelLoader = Instantiate(levelLoadFadeObj) as GameObject;
		levelLoader.GetComponent<LevelLoadFade>().FadeAndLoadLevel(Color.black, 2.0f, false);
	}
	/// <summary>
	/// 下一关
	/// </summary>
	public void OnNextDown()
	{
		SendToAndroid.Instance.SendToAndroidWithItemInfo (SendToAndroid.Instance.NextBtn);
		MissionCompletePanel.SetActive(false);
		MissionFailPanel.SetActive(false);
		GameObject levelLoader = Instantiate(levelLoadFadeObj) as GameObject;
		levelLoader.GetComponent<LevelLoadFade>().FadeAndLoadLevel(Color.black, 2.0f, false);
	}
	/// <summary>
	/// 返回主页
	/// </summary>
	public void OnBackMainDown()
	{
		SendToAndroid.Instance.SendToAndroidWithItemInfo (SendToAndroid.Instance.MainmenuBtn);
		// Loads the loading-menu scene by name, without the fade used by Retry and Next.
		Application.LoadLevel("_loading_menu");
	}
	/// <summary>
	/// 游戏暂停
	/// </summary>
	public void OnGamePause()
	{
		SendToAndroid.Instance.SendToAndroidWithItemInfo (SendToAndroid.Instance.PauseBtn);
		// Zero time scale freezes physics, animation and scaled waits until OnGameResume sets it
		// back to 1.
		Time.timeScale = 0.0f;					//场景运行时间0
		player.GetComponent<FPSPlayer>().HideReticle();	//隐藏准星
		SendToAndroid.Instance.SendToAndroidWithItemInfo (SendToAndroid.Instance.PauseScene);
	}
	/// <summary>
	/// 游戏继续
	/// </summary>
	public void OnGameResume()
	{
		SendToAndroid.Instance.SendToAndroidWithItemInfo (SendToAndroid.Instance.ResumeBtn);
		Time.timeScale = 1.0f;					//场景运行时间1
		player.GetComponent<FPSPlayer>().ShowFPSReticle();	//显示准星
	}

	// Update is called once per frame
	void Update ()
	{
		//锁住主角
		if (isEndGame)
		{
			// Runs every frame after the level ends, so the walker gets no movement input even if
			// something else writes to it.
			FPSWalkerComponent.inputX = 0.0f;
			FPSWalkerComponent.inputY = 0.0f;
		}
	}
}
