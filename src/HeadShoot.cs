/*
 * Forwards head hits to ZombieAI.GetHurt; ApplyHeadShoot's 1000 exceeds its 500 head-shot
 * threshold.
 */
using UnityEngine;

public class HeadShoot : MonoBehaviour 
{
    public ZombieAI AI = null;

    /// <summary>
    /// 爆头
    /// </summary>
    public void ApplyHeadShoot()
    {
        AI.GetHurt(1000);
    }

    public void ApplyDamage(int value)
    {
        AI.GetHurt(value);
    }

}
