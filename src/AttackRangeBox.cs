/*
 * Lets a ZombieAI hurt the player by touch: ZombieAI arms or disarms the box by broadcast, and an
 * entering FPSPlayer is hit only while it is armed.
 */
using UnityEngine;

public class AttackRangeBox : MonoBehaviour
{
    bool canAttack = false;

    public ZombieAI ai = null;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && other.gameObject.GetComponent<FPSPlayer>())
        {
            if (canAttack)
            {
                ai.AttackPlayer();
            }
        }
    }

    public void SetAttackBoxState(string value)
    {
        // Receives "true" or "false" from ZombieAI's BroadcastMessage; any other string makes
        // bool.Parse throw.
        canAttack = bool.Parse(value);
    }
}
