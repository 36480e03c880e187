// Replacement of the FPS character kit: the player, its walker and input, the weapons and the level fade that the scripts use.
using System.Collections;
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100f;
    public float reticleShowTime;
    public bool reticleVisible = true;

    public void ApplyDamage(float damage)
    {
        hitPoints -= damage;
    }

    public void HideReticle()
    {
        reticleVisible = false;
    }

    public void ShowFPSReticle()
    {
        reticleVisible = true;
    }
}

public class FPSRigidBodyWalker : MonoBehaviour
{
    public float inputX;
    public float inputY;
}

public class InputControl : MonoBehaviour
{
    public bool fireHold;
    public bool selectNextPress;
    public bool reloadPress;
    public bool zoomHold;
    public float lookX;
    public float lookY;
    public float LookXTMP;
    public float LookYTMP;
    public Vector2 moveInput;
}

public class PlayerWeapons : MonoBehaviour
{
    public int firstWeapon;
}

public class WeaponBehavior : MonoBehaviour
{
    public bool haveWeapon;
    public float damage;
    public int bulletsPerClip;
    public int bulletsToReload;
    public int bulletsLeft;
    public int ammo;
    public float zoomFOV;
}

public class LevelLoadFade : MonoBehaviour
{
    public void FadeAndLoadLevel(Color fadeColor, float fadeLength, bool fadeIn)
    {
        StartCoroutine(LoadAfterFade(fadeLength));
    }

    IEnumerator LoadAfterFade(float fadeLength)
    {
        yield return new WaitForSeconds(fadeLength);
        Application.LoadLevel(Application.loadedLevelName);
    }
}
