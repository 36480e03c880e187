using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests
{
    [Theory]
    [InlineData(1920, 1080, 1f, 640)]
    [InlineData(1024, 768, 0.75f, 720)]
    [InlineData(960, 640, 0.85f, 640)]
    public void Job25_ScreenFit(int width, int height, float scaleX, int manualHeight)
    {
        Host.Start("_menu");
        // Resizes the screen, reloads the menu and waits briefly so the layout code sees the new
        // size before the asserts run.
        Host.Run("screen " + width + " " + height, "load _menu", "wait 0.05");

        Assert.Equal(scaleX, GameObject.Find("topbarC").transform.localScale.x);
        Assert.Equal(scaleX, Host.Find<TweenScale>("ShopC").to.x);
        Assert.Equal(manualHeight, Host.Find<UIRoot>("UIRoot").manualHeight);
    }

    [Fact]
    public void Job26_Scenery()
    {
        Host.Menu();
        Transform cloud = GameObject.Find("Cloud").transform;
        Host.Run("wait 1");
        Assert.Equal(-0.1f, cloud.position.x, 2);
        // Placing the cloud just inside x = -10 checks that it wraps back to x = 10 within 0.2
        // seconds.
        cloud.position = new Vector3(-9.99f, 0f, 0f);
        Host.Run("wait 0.2");
        Assert.Equal(10f, cloud.position.x, 1);

        Quaternion start = GameObject.Find("BGWeapon").transform.rotation;
        Host.Run("wait 1.5");
        // Multiplying by the start rotation's conjugate leaves only the turn added during the
        // wait; |y| = 0.7071 means a quarter turn about the y axis.
        Quaternion turned = GameObject.Find("BGWeapon").transform.rotation * new Quaternion(-start.x, -start.y, -start.z, start.w);
        Assert.Equal(0.7071f, System.Math.Abs(turned.y), 3);

        int rainy = 0;
        for (int i = 0; i < 40; i++)
        {
            Host.Level(GameMode.HuntMode, 2);
            rainy += Host.Active("Weather") ? 1 : 0;
        }
        // Forty loads must show weather between 8 and 32 times, that is, between 20% and 80% of
        // the time.
        Assert.InRange(rainy, 8, 32);
    }
}
