/*
 * Drives one zombie as a per-frame state machine over Chase, Attack, Hit and Dead, with a
 * NavMeshAgent to approach attackTarget and Animator bools for animation. Chase and Attack switch
 * on distance against attackRange; GetHurt, called by HeadShoot, pauses the zombie in Hit for one
 * second or kills it, reporting hits, kills and head shots to the GameLogicManager found by tag.
 * Attack boxes are armed by BroadcastMessage so their triggers can call AttackPlayer, and a dead
 * zombie is destroyed four seconds later.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class ZombieAI : NPCAIBase
{
    NavMeshAgent navCom = null;
    /// <summary>
    /// Scales the inherited speed for the agent, e.g. speed 5 gives 1 unit per second.
    /// </summary>
    float speedMod = 0.2f;
    /// <summary>
    /// Door hits are spaced attackDeltaTimer seconds apart from startAttackTimer, which Start seeds
    /// with the spawn time.
    /// </summary>
    private float startAttackTimer = 0;
    private float attackDeltaTimer = 0;
    public GameObject liquidObj = null;
    /// <summary>
    /// One-shot flag: true only for Acid attackers until their single liquid spit spawns.
    /// </summary>
    private bool canLiquidAttack = false;
    
    /// <summary>
    /// State to return to when the one-second Hit pause ends.
    /// </summary>
    private NPCState preState = NPCState.Idle;
    
    //血量
    public UISlider npcHitpointBar = null;
    
    public AudioClip deadSound = null;
    public AudioClip deadSound_2 = null;
    public AudioClip deadSound_girl = null;
    AudioClip deadS = null;
    public AudioClip attackDoorSound = null;

    /// <summary>
    /// Set once the death clip actually starts, so it plays only once.
    /// </summary>
    bool isDead = false;
    private int ranSound = 0;
    private GameLogicManager gameLogic = null;
    private HUDText hudtext = null;
    //碰撞体
    public CharacterController hitRangeChaCom = null;

	// Use this for initialization
	void Start () 
    {
        gameLogic = GameObject.FindWithTag("GameLogicManager").GetComponent<GameLogicManager>();
        if (!gameLogic)
        {
            Debug.LogError("错误：找不到游戏管理器实例！");
        }
        // These two spawned prefab names use the girl death clip; others pick one of two clips at
        // random.
        if (this.gameObject.name == "GirlScoutNav(Clone)" || this.gameObject.name == "JillNav(Clone)")
        {
            deadS = deadSound_girl;
        }
        else
        {
            // Integer Random.Range excludes the max, giving 1 to 9: 5 to 9 (five of nine) pick
            // deadSound, 1 to 4 pick deadSound_2.
            ranSound = Random.Range(1, 10);
            if (ranSound >= 5)
            {
                deadS = deadSound;
            }
            else
            {
                deadS = deadSound_2;
            }
        }
        
        
        // Must run before the first Update so navCom, animatorCom and the starting Chase state are
        // set.
        Init();

        startAttackTimer = Time.time;
        attackDeltaTimer = 1f;
        isDead = false;
        // This shared HUDText is retargeted to whichever zombie takes a fatal hit.
        hudtext = GameObject.Find("hudtext").GetComponent<HUDText>();
	}

    private void Init()
    {
        curState = NPCState.Chase;

        navCom = GetComponent<NavMeshAgent>();
        animatorCom = GetComponent<Animator>();

        if (attackType == AttackType.Acid)
        {
            canLiquidAttack = true;
        }
        else
        {
            canLiquidAttack = false;
        }
    }

    // Update is called once per frame
	void Update () 
    {
        //血量
        if (npcHitpointBar)
        {
            npcHitpointBar.transform.rotation = Camera.main.transform.rotation;
            // Fill divides by 100, e.g. 45 hitpoints shows 0.45; copying the camera's rotation
            // keeps the bar facing the view.
            npcHitpointBar.value = (float)hitpoint / 100;
        }
        //播放音效
        if (hitpoint <= 0 && !isDead)
        {
            audio.clip = deadS;
            // isDead flips only when playback starts, so while the source is busy the attempt
            // repeats next frame.
            if (!audio.isPlaying && !isDead)
            {
                audio.Play();
                isDead = true;
            }
        }

        // One handler runs per frame; states change inside the handlers, in GetHurt and in the
        // timed coroutines.
        switch (curState)
        {
            case NPCState.Chase:
                Chase();
                break;
            case NPCState.Attack:
                Attack();
                break;
            case NPCState.Hit:
                Hit();
                break;
            case NPCState.Dead:
                Dead();
                break;
            default:
                break;
        }
	}

    void Chase()
    {
        // Switching to Dead also schedules removal four seconds later.
        if (hitpoint <= 0)
        {
            SetState(NPCState.Dead);
            StartCoroutine(ChangeToDisappear(4f));
            return;
        }

        if (CanAttack())
        {
            SetState(NPCState.Attack);
            return;
        }

        if (navCom)
        {
            // Destination, speed and stopping distance are reapplied every frame, which also
            // restores the speed Hit set to zero.
            navCom.SetDestination(attackTarget.transform.position);
            navCom.speed = speed * speedMod;
            // With attackRange 1.5 the agent stops at 1.08, inside the 1.5 that CanAttack checks,
            // so arriving flips the state to Attack.
            navCom.stoppingDistance = attackRange - 0.42f;//0.4是玩家的CharacterComponent的半径
            SetAnim(moveType);
            // Boxes are disarmed while moving so touching the player does not hurt it.
            BroadcastMessage("SetAttackBoxState", "false");
        }
        else
        {
            Debug.LogError("初始化僵尸AI出错：缺少寻路代理！");
        }

        if (canLiquidAttack)
        {
            // The range 1..79999 hits 100 with chance 1/79999 per frame, about once per 22 minutes
            // of chasing at 60 fps; after one spit the flag stays off.
            int ranCounts = Random.Range(1, 80000);
            if (ranCounts == 100)
            {
                Instantiate(liquidObj, transform.position, liquidObj.transform.rotation);
                canLiquidAttack = false;
            }
        }
    }

    void Attack()
    {
        if (hitpoint <= 0)
        {
            SetState(NPCState.Dead);
            StartCoroutine(ChangeToDisappear(4f));
            return;
        }

        // CanChase is the exact negation of CanAttack, so Attack and Chase hand over at the same
        // distance.
        if (CanChase())
        {
            SetState(NPCState.Chase);
            return;
        }

        if (navCom)
        {
            SetAnim(attackType);
            // Doors are damaged directly on a timer, e.g. attack 10 once per second; any other
            // target is hit through the attack boxes.
            if (attackTarget.tag == "AttackDoor")
            {
                if (Time.time >= startAttackTimer + attackDeltaTimer)
                {
                    // Resetting the timer to now, not adding the interval, means frame delays push
                    // later hits back instead of catching up.
                    startAttackTimer = Time.time;                    
                    attackTarget.GetComponent<Door>().ApplyDamage(attack);
                    audio.clip = attackDoorSound;
                    if (!audio.isPlaying)
                    {
                        audio.Play();
                    }
                }
            }
            else
            {
                // Armed boxes call AttackPlayer when the player enters their trigger;
                // OnTriggerEnter fires on entry only, not while the player stays inside.
                BroadcastMessage("SetAttackBoxState", "true");
            }
        }
        else
        {
            Debug.LogError("初始化僵尸AI出错：缺少寻路代理！");
        }

        //在原地面对目标~
        transform.rotation = Quaternion.Slerp(transform.rotation,
                                               Quaternion.LookRotation(attackTarget.transform.position - transform.position),
                                               2f * Time.deltaTime);
    }

    void Hit()
    {
        Debug.Log("僵尸受到攻击！");
        // Crawlers keep their crawl animation when hit; others switch to the hit animation.
        if (moveType != MoveType.Crawl)
        {
            SetAnim(AnimType.Hit);
        }

        if (navCom)
        {
            // Speed stays zero until the pause ends and Chase resets it; Hit never checks
            // hitpoint, so a zombie killed while in Hit reaches Dead only after that return.
            navCom.speed = 0;
        }
        else
        {
            Debug.LogError("初始化僵尸AI出错：缺少寻路代理！");
        }
    }

    void Dead()
    {
        // Runs every frame until ChangeToDisappear destroys the object, keeping the agent stopped
        // and the boxes disarmed.
        if (navCom)
        {
            navCom.speed = 0;
            SetAnim(AnimType.Death02);
            BroadcastMessage("SetAttackBoxState", "false");
        }
        else
        {
            Debug.LogError("初始化僵尸AI出错：缺少寻路代理！");
        }
    }

    /// <summary>
    /// 能否攻击
    /// </summary>
    /// <returns></returns>
    bool CanAttack()
    {
        // Straight-line distance, not navmesh path length.
        float distance = Vector3.Distance(transform.position, attackTarget.transform.position);
        if (distance <= attackRange)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 能否追击
    /// </summary>
    /// <returns></returns>
    bool CanChase()
    {
        float distance = Vector3.Distance(transform.position, attackTarget.transform.position);
        if (distance > attackRange)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The three overloads funnel into the AnimType version: movement and attack kinds are mapped
    /// to animation kinds first.
    /// </summary>
    public void SetAnim(MoveType moveType = MoveType.Walk)
    {
        switch (moveType)
        {
            case MoveType.Walk:
                SetAnim(AnimType.Walk);
                break;
            case MoveType.Crawl:
                SetAnim(AnimType.Crawl);
                break;
            case MoveType.Run:
                SetAnim(AnimType.Run);
                break;
            default:
                break;
        }
    }
    public void SetAnim(AttackType attack)
    {
        switch (attack)
        {
            case AttackType.Attack:
                SetAnim(AnimType.Attack);
                break;
            // Bile and Acid both use Bite, which sets the same bools as Attack.
            case AttackType.Bile:
                SetAnim(AnimType.Bite);
                break;
            case AttackType.Acid:
                SetAnim(AnimType.Bite);
                break;
            default:
                break;
        }
    }
    public void SetAnim(AnimType anim)
    {
        // Each case sets exactly one of these Animator bools true and the rest false, and
        // canEatOutro is always false; the controller must define all seven names.
        if (animatorCom)
        {
            switch (anim)
            {
                case AnimType.Walk:
                    animatorCom.SetBool("canWalk", true);
                    animatorCom.SetBool("canAttack", false);
                    animatorCom.SetBool("canEatOutro", false);
                    animatorCom.SetBool("canCrawl", false);
                    animatorCom.SetBool("canRun", false);
                    animatorCom.SetBool("canDead", false);
                    animatorCom.SetBool("canBeHit", false);
                    break;
                case AnimType.Crawl:
                    animatorCom.SetBool("canWalk", false);
                    animatorCom.SetBool("canAttack", false);
                    animatorCom.SetBool("canEatOutro", false);
                    animatorCom.SetBool("canCrawl", true);
                    animatorCom.SetBool("canRun", false);
                    animatorCom.SetBool("canDead", false);
                    animatorCom.SetBool("canBeHit", false);
                    break;
                case AnimType.Run:
                    animatorCom.SetBool("canWalk", false);
                    animatorCom.SetBool("canAttack", false);
                    animatorCom.SetBool("canEatOutro", false);
                    animatorCom.SetBool("canCrawl", false);
                    animatorCom.SetBool("canRun", true);
                    animatorCom.SetBool("canDead", false);
                    animatorCom.SetBool("canBeHit", false);
                    break;
                case AnimType.Attack:
                case AnimType.Bite:
                    animatorCom.SetBool("canWalk", false);
                    animatorCom.SetBool("canAttack", true);
                    animatorCom.SetBool("canEatOutro", false);
                    animatorCom.SetBool("canCrawl", false);
                    animatorCom.SetBool("canRun", false);
                    animatorCom.SetBool("canDead", false);
                    animatorCom.SetBool("canBeHit", false);
                    break;
                case AnimType.Death02:
                    animatorCom.SetBool("canWalk", false);
                    animatorCom.SetBool("canAttack", false);
                    animatorCom.SetBool("canEatOutro", false);
                    animatorCom.SetBool("canCrawl", false);
                    animatorCom.SetBool("canRun", false);
                    animatorCom.SetBool("canDead", true);
                    animatorCom.SetBool("canBeHit", false);
                    break;
                case AnimType.Hit:
                    animatorCom.SetBool("canWalk", false);
                    animatorCom.SetBool("canAttack", false);
                    animatorCom.SetBool("canEatOutro", false);
                    animatorCom.SetBool("canCrawl", false);
                    animatorCom.SetBool("canRun", false);
                    animatorCom.SetBool("canDead", false);
                    animatorCom.SetBool("canBeHit", true);
                    break;
                default:
                    break;
            }
        }
        else
        {
            Debug.LogError("动画状态出错：缺少动画控制器！");
        }
    }

    public override void SetState(NPCState newState)
    {
        base.SetState(newState);
    }

    public void GetHurt(int hurtValue)
    {
        // Once hitpoint is at or below zero further hits are ignored, so GetHurt reports a kill
        // only once.
        if (hitpoint <= 0)
        {
            return;
        }
        gameLogic.GetHit();
        //玩家攻击消息再传给敌人身上
        if (hitpoint - hurtValue > 0)
        {
            // Survivable hit, e.g. 100 hitpoints minus 30 leaves 70.
            hitpoint -= hurtValue;
            if (hitpoint < 0)
            {
                hitpoint = 0;
            }

            // Only the first hit of a pause stores preState and starts the one-second timer; hits
            // during Hit neither extend it nor overwrite preState with Hit.
            if (curState != NPCState.Hit)
            {
                preState = curState;
                curState = NPCState.Hit;
                StartCoroutine(ChangeToPreStateFromHit(1f));
            }
        }
        else
        {
            //判断是否为boss关的最后一个僵尸
            if (GlobalDataManager.GetGameData(DataType.GameMode) == (int)GameMode.DefendMode && (gameLogic.killNumber + 1 >= gameLogic.zombieNumber))
            {
                // In DefendMode, when killNumber + 1 reaches zombieNumber, this is the final kill.
                // On this path hitpoint is left unchanged and GetDead is not called.
                hudtext.gameObject.GetComponent<UIFollowTarget>().target = this.transform;
                hudtext.Add("$10", Color.green, 0f);
                this.gameObject.tag = "LastZombie";
                gameLogic.ShowLastBullet();
            }
            else
            {
                // Fatal hit, e.g. 30 hitpoints and a 30 hit: 30 - 30 is not above 0, so it lands
                // here, and the floating text is moved onto this zombie first.
                hudtext.gameObject.GetComponent<UIFollowTarget>().target = this.transform;
                // 500 or more counts as a head shot; HeadShoot's 1000 always qualifies.
                if (hurtValue >= 500)
                {
                    gameLogic.GetHeadShoot();
                    hudtext.Add("Head Shoot!", Color.green,0f);
                }
                else
                {
                    hudtext.Add("$10", Color.yellow, 0f);
                }
                // hitpoint may go negative here; the state handlers only test for <= 0 to switch
                // to Dead.
                hitpoint -= hurtValue;

                //dead
                StartCoroutine(ChangeToDisappear(4f));
                gameLogic.GetDead();
            }
        }
    }

    public void ChangeDead()
    {
        // Kills without damage text or head-shot scoring; the zero hitpoint makes GetHurt ignore
        // later hits and lets the state handlers switch to Dead.
        hitpoint = 0;
        StartCoroutine(ChangeToDisappear(4f));
        gameLogic.GetDead();
    }

    IEnumerator ChangeToPreStateFromHit(float deltaTime)
    {
        yield return new WaitForSeconds(deltaTime);

        // Restores the state that was active before the first hit of the pause.
        curState = preState;
    }

    IEnumerator ChangeToDisappear(float deltaTime)
    {
        yield return new WaitForSeconds(deltaTime);

        if (gameObject)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// 攻击玩家
    /// </summary>
    public void AttackPlayer()
    {
        // Reached from AttackRangeBox when an armed box is entered; the player is looked up by
        // name on every call.
        GameObject.Find("!!!FPS Player").GetComponent<FPSPlayer>().ApplyDamage(attack);
    }
    /// <summary>
    /// 爬姿势的碰撞盒调整
    /// </summary>
    public void SetCrawlChaCom()
    {
        // Each call grows the collider again (radius +0.41, height +0.4), so repeated calls stack.
        if (hitRangeChaCom)
        {
            hitRangeChaCom.radius += 0.41f;
            hitRangeChaCom.height += 0.4f;
        }
    }
}
