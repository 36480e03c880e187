/*
 * A single shared instance holds string fields whose values equal their names. Callers pass one of
 * these strings, or other text, to SendToAndroidWithItemInfo, which forwards it to the current
 * activity through Unity's Java bridge.
 */
using UnityEngine;

/// <summary>
/// Reports screens and buttons to the Android activity that hosts the game.
/// </summary>
public class SendToAndroid
{
    public static SendToAndroid Instance = new SendToAndroid();

    /// <summary>
    /// These fields are public and not read-only, so a caller can change the text that a name
    /// sends.
    /// </summary>
    public string LoadingScene = "LoadingScene";
    public string MainmenuScene = "MainmenuScene";
    public string OptionScene = "OptionScene";
    public string ModeScene = "ModeScene";
    public string LevelScene = "LevelScene";
    public string ShopScene = "ShopScene";
    public string GameScene = "GameScene";
    public string PauseScene = "PauseScene";
    public string MissionCompleteScene = "MissionCompleteScene";
    public string MissionFailScene = "MissionFailScene";
    public string GetEscape = "GetEscape";
    public string BackBtn = "BackBtn";
    public string OptionBtn = "OptionBtn";
    public string PlayBtn = "PlayBtn";
    public string ModeBtn = "ModeBtn";
    public string LevelBtn = "LevelBtn";
    public string WeaponBtn = "WeaponBtn";
    public string BuyBtn = "BuyBtn";
    public string RateBtn = "RateBtn";
    public string PauseBtn = "PauseBtn";
    public string ResumeBtn = "ResumeBtn";
    public string RetryBtn = "RetryBtn";
    public string NextBtn = "NextBtn";
    public string MainmenuBtn = "MainmenuBtn";

    public void SendToAndroidWithItemInfo(string info)
    {
        // Each call looks up UnityPlayer.currentActivity again and invokes the activity's Java
        // method SendToAndroidWithItemInfo with the text.
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("SendToAndroidWithItemInfo", info);
    }
}
