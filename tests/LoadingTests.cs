/*
 * Starting from the loading menu, the test checks the reported LoadingScene, the progress bar at
 * about 0.5 s and 1.5 s, and the switch to the _menu scene by 1.8 s.
 */
using UnityEngine;
using Xunit;

public class LoadingTests
{
    [Fact]
    public void Job13_LoadingScreen()
    {
        Host.Start("_loading_menu");
        string output = Host.Run("wait 0.5");
        UISlider bar = Host.Find<UISlider>("processBar");
        Assert.Contains("Android: SendToAndroidWithItemInfo LoadingScene", output);
        Assert.InRange(bar.value, 0.2f, 0.35f);

        Host.Run("wait 1");
        Assert.InRange(bar.value, 0.8f, 0.95f);
        Assert.Null(GameObject.Find("UIManager"));

        Host.Run("wait 0.3");
        Assert.Equal("_menu", Application.loadedLevelName);
        Assert.Null(GameObject.Find("processBar"));
        Assert.NotNull(GameObject.Find("UIManager"));
    }
}
