/*
 * Relays on-screen button presses to InputControl: each down handler sets a fire, next-weapon,
 * reload or zoom flag and its matching up handler clears it, so each flag stays true only while
 * its button is held.
 */
using UnityEngine;

public class MobileInputBtn : MonoBehaviour {

    public InputControl inputcom;

    public void OnFireDown()
    {
        inputcom.fireHold = true;
    }

    public void OnFireUp()
    {
        inputcom.fireHold = false;
    }

    public void OnNextWeaponDown()
    {
        inputcom.selectNextPress = true;
    }

    public void OnNextWeaponUp()
    {
        inputcom.selectNextPress = false;
    }

    public void OnReloadDown()
    {
        inputcom.reloadPress = true;
    }
    public void OnReloadUp()
    {
        inputcom.reloadPress = false;
    }

    public void OnZoomDown()
    {
        inputcom.zoomHold = true;
    }

    public void OnZoomUp()
    {
        inputcom.zoomHold = false;
    }
    
}
