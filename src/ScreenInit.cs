/*
 * Classifies the screen's width-to-height ratio once at start into three cases and squashes menu
 * and HUD roots horizontally to match. Panels shown directly get the new localScale, while the
 * three tweened panels get it as their TweenScale target, so they reach that scale when their
 * tween plays. Each transform is optional and skipped when unassigned.
 */
using UnityEngine;

public class ScreenInit : MonoBehaviour 
{
    enum ScreenRatio
    {
        ShiliuBiJiu,
        SiBiSan,
        SanBiEr
    }
    
    public Transform topbarC = null;
    public Transform title = null;
    public Transform bottom = null;
    public Transform modeC = null;
    public Transform levelC = null;
    public Transform ShopC = null;
    public Transform gameHud = null;

    //测试屏幕分辨率

    ScreenRatio type;
    
	// Use this for initialization
	void Start () 
    {
        //如果屏幕宽高比大于3:2，按16比9处理
	    if ((float)Screen.width / Screen.height > 3.0f / 2)
        {
            // Ratio above 1.5; the float cast keeps e.g. 1024/768 from integer-dividing to 1.
            Debug.Log("16：9");
            type = ScreenRatio.ShiliuBiJiu;
        }
	    //4：3
        else if ((float)Screen.width / Screen.height < 3.0f / 2)
        {
            Debug.Log("4：3");
            type = ScreenRatio.SiBiSan;
        }
        //3:2
        else
        {
            Debug.Log("3：2");
            type = ScreenRatio.SanBiEr;
        }

        InitScreen();
	}

    Vector3 newScale;
    void InitScreen()
    {
        // Only x changes: e.g. 1920x1080 (1.78) keeps 1.0, 1024x768 (1.33) gets 0.75, and exactly
        // 1.5, such as 960x640, gets 0.85.
        switch (type)
        {
            case ScreenRatio.ShiliuBiJiu:
                newScale = new Vector3(1.0f, 1.0f, 1.0f);
                break;
            case ScreenRatio.SiBiSan:
                newScale = new Vector3(0.75f, 1.0f, 1.0f);
                break;
            case ScreenRatio.SanBiEr:
                newScale = new Vector3(0.85f, 1.0f, 1.0f);
                break;
            default:
                break;
        }

        InitUI();
        //初始化各个ui、控件缩放，位置
    }

    void InitUI()
    {
        if (topbarC)
        {
            topbarC.localScale = newScale;
        }
        if (title)
        {
            title.localScale = newScale;
        }
        if (bottom)
        {
            bottom.localScale = newScale;
        }
        if (modeC)
        {
            // Only the tween target is set here; GetComponent must find a TweenScale on each of
            // these three or this line throws.
            modeC.GetComponent<TweenScale>().to = newScale;
        }
        if (levelC)
        {
            levelC.GetComponent<TweenScale>().to = newScale;
        }
        if (ShopC)
        {
            ShopC.GetComponent<TweenScale>().to = newScale;
        }
        if (gameHud)
        {
            gameHud.localScale = newScale;
        }
    }
}
