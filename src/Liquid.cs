/*
 * Glides toward a fixed point half a unit below the player's position at spawn; one timer plays a
 * sound and deals 20 damage after 2 seconds, another destroys the object after 5.
 */
using UnityEngine;
using System.Collections;

public class Liquid : MonoBehaviour 
{
    FPSPlayer player = null;
    Vector3 oriPos;
    Vector3 targetPos;
    float speed;

    //音效
    public AudioClip liquidSound = null;

    // Use this for initialization
	void Start () 
    {
        speed = 2.0f;
        // The target is captured once, so the liquid does not follow a moving player.
        targetPos = GameObject.Find("!!!FPS Player").transform.position - Vector3.up * 0.5f;
        StartCoroutine(destroySelf(5.0f));
        StartCoroutine(applyDamage(2.0f));
    }
	
	// Update is called once per frame
	void Update () 
    {
        oriPos = transform.position;

        // Lerp by speed*deltaTime closes a fraction of the remaining gap each frame, e.g. 2*0.016
        // = 3.2% at 60 fps, so it slows as it nears and never lands exactly.
        oriPos = Vector3.Lerp(oriPos, targetPos, speed * Time.deltaTime);
        transform.position = oriPos;
	}

    /// <summary>
    /// 一段时间后自销毁
    /// </summary>
    /// <param name="time">time秒</param>
    /// <returns></returns>
    IEnumerator destroySelf(float time)
    {
        yield return new WaitForSeconds(time);

        if (gameObject)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// 一段时间后对玩家造成伤害
    /// </summary>
    /// <param name="time">time秒</param>
    /// <returns></returns>
    IEnumerator applyDamage(float time)
    {
        yield return new WaitForSeconds(time);
        audio.clip = liquidSound;
        if (!audio.isPlaying)
        {
            audio.Play();
        }
        // Damage does not depend on where the liquid is; the player is looked up by name when the
        // timer fires.
        player = GameObject.Find("!!!FPS Player").GetComponent<FPSPlayer>();
        if (player)
        {
            player.ApplyDamage(20.0f);
        }
    }
}
