/*
 * Keeps the NGUI UIRoot's manual height in step with the screen on every physics step, around a
 * 960x640 design size.
 */
using UnityEngine;

public class UIRootExtend : MonoBehaviour 
{
    private UIRoot _UIRoot;

    [HideInInspector] public int ManualWidth = 960;
    [HideInInspector] public int ManualHeight = 640;

    // 初始化，获得生命周期内引用的一些内部组件
    void Awake()
    {
        // get UIRoot component.
        _UIRoot = GetComponent<UIRoot>();
    }
	
	/// <summary>
	/// Relies on Awake having cached _UIRoot.
	/// </summary>
	void FixedUpdate () 
    {
        //同比，固定宽高:
        //.1 保持高度到某个比例后，
        //.2 9:6

        //将unity ui 的资源 --> 同比 手机上自适应 
		if ((float)Screen.height / Screen.width > (float)ManualHeight / ManualWidth)
        {
            // Screens taller than 640/960 keep the 960 width, e.g. 1024x768 gives
            // round(960/1024*768) = 720; wider ones such as 1920x1080 keep 640.
            _UIRoot.manualHeight = Mathf.RoundToInt((float)ManualWidth / Screen.width * Screen.height);
        }
        else
        {
            _UIRoot.manualHeight = ManualHeight;
        }
	}
}
