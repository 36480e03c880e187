/*
 * Shows a loading bar while a scene loads in the background. Start maps loadingScene to a scene
 * name and starts an async load with activation held back. Update eases the bar toward the load
 * progress one percent per frame and lets the scene activate once the bar reaches 100.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {

	public UISlider processBar;

	private AsyncOperation async;
	private uint _nowprocess = 0;
	public LoadingScene loadingScene;

	private string sceneName;

	// Use this for initialization
	void Start () {
		SendToAndroid.Instance.SendToAndroidWithItemInfo (SendToAndroid.Instance.LoadingScene);
		_nowprocess = 0;
        switch (loadingScene)
        {
            case LoadingScene.Mainmenu:
			sceneName = "_menu";
                break;
            case LoadingScene.Level_1:
                sceneName = "_level_1";
                break;
            case LoadingScene.Level_2:
                sceneName = "_level_2";
                break;
            case LoadingScene.Level_3:
                sceneName = "_level_3";
                break;
			case LoadingScene.Level_4:
				sceneName = "_level_4";
				break;
			case LoadingScene.Level_5:
				sceneName = "_level_5";
				break;
            default:
                break;
        }
		StartCoroutine (loadScene());
	}
	 
	IEnumerator loadScene(){
		async = Application.LoadLevelAsync(sceneName);
		// Unity holds progress at 0.9 while activation is off, so Update treats 0.9 as a finished
		// load.
		async.allowSceneActivation = false;
		yield return async;
	}



	void Update () {
		if (async == null){
						return;
				}

		uint targetProcess; 

		if (async.progress < 0.9f) {targetProcess = (uint)(async.progress * 100);}
		else {targetProcess = 100;} 

		// Rising one step per frame, the bar takes at least 100 frames to fill; progress 0.45 sets
		// the target to 45 and the bar climbs to it.
		if (_nowprocess < targetProcess){
		   _nowprocess += 1;
		}
		processBar.value = (float) _nowprocess / 100;
		if(_nowprocess == 100) async.allowSceneActivation = true;

	}

}
