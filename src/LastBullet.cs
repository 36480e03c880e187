using UnityEngine;

/// <summary>
/// The last shot of a defend level: it finishes the zombie tagged LastZombie, which reports the
/// kill, and then removes itself.
/// </summary>
public class LastBullet : MonoBehaviour
{
    void Start()
    {
        GameObject.FindWithTag("LastZombie").GetComponent<ZombieAI>().ChangeDead();
        Destroy(gameObject);
    }
}
