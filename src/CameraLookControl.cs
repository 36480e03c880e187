/*
 * Turns touch drags into look input: while enabled it listens to EasyTouch events, writes each
 * touch-down's scaled drag delta into the player's InputControl LookXTMP and LookYTMP, and zeroes
 * both when the touch lifts so the view stops turning.
 */
using UnityEngine;

public class CameraLookControl : MonoBehaviour {

	public GameObject player;
	private float ScreenWidth;
	private float ScreenHeight;

	private float sensitivityLook;

	public float deadMoveDis = 0.05f;

	// Use this for initialization
	void Start () {

		ScreenWidth = Screen.width;
		ScreenHeight = Screen.height;
		
		// Stores a default of 1.0 under LookSensivity when that key is absent.
		if(!PlayerPrefs.HasKey("LookSensivity"))
		{
			PlayerPrefs.SetFloat("LookSensivity",1.0f);
		}
		sensitivityLook = GlobalDataManager.GetGameDataSensivity (DataType.Sensitivity);
		player.GetComponent<InputControl>().LookXTMP = 0.0f;
		player.GetComponent<InputControl>().LookYTMP = 0.0f;
	}

	
	#region ----------------------------EasyTouchEvent
	private void OnEnable()
	{
		EasyTouch.On_TouchDown += new EasyTouch.TouchDownHandler(On_TouchDown);
		EasyTouch.On_TouchUp += new EasyTouch.TouchUpHandler(On_TouchUp);
	}
	
	private void OnDisable()
	{
		// The EasyTouch events are static, so the handlers are removed on both disable and destroy
		// to keep a disabled or destroyed component from being called.
		EasyTouch.On_TouchDown -= new EasyTouch.TouchDownHandler(On_TouchDown);
		EasyTouch.On_TouchUp -= new EasyTouch.TouchUpHandler(On_TouchUp);
	}
	
	void OnDestroy()
	{
		EasyTouch.On_TouchDown -= new EasyTouch.TouchDownHandler(On_TouchDown);
		EasyTouch.On_TouchUp -= new EasyTouch.TouchUpHandler(On_TouchUp);
	}

   public void On_TouchUp (Gesture gesture)
	{
		player.GetComponent<InputControl>().LookXTMP = 0.0f;
		player.GetComponent<InputControl>().LookYTMP = 0.0f;
	}
	
	public void On_TouchDown(Gesture gesture)
	{
		// The delta is scaled by 0.22 × (0.1 + sensitivity): a 10-pixel drag at sensitivity 1
		// gives 10 × 0.22 × 1.1 = 2.42.
		player.GetComponent<InputControl>().LookXTMP = gesture.deltaPosition.x * 0.22f * (0.1f + sensitivityLook);
		player.GetComponent<InputControl>().LookYTMP = gesture.deltaPosition.y * 0.22f * (0.1f + sensitivityLook);
	}
	#endregion


	private void On_SwipeStart(Gesture gesture)
	{


	}

}
