/*
 * Holds the stats, movement and attack types, and target shared by NPCs; SetState only records the
 * new state and is virtual so subclasses can extend it.
 */
using UnityEngine;

public class NPCAIBase :MonoBehaviour
{

	private string _npcName;
	[HideInInspector]
	public NPCType npcType;//NPC种类

	public NPCState curState;//NPC状态

	public MoveType moveType;
	public AttackType attackType;
	public int attack;//NPC攻击力
	public int hitpoint;//NPC总生命值
	
	public float speed;//NPC移动速度
	public float attackRange;

	public GameObject attackTarget;
	protected Animator animatorCom;
	

	public virtual void SetState(NPCState newState)
	{
		curState = newState;
	}
}
