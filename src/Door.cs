using UnityEngine;

public class Door : MonoBehaviour {

	[HideInInspector]
	public int doorLife;	//门总的生命值
	private GameLogicManager gl;
	public UISlider npcHitpointBar;

	// Use this for initialization
	void Start () 
	{
		// 1000 is also the divisor of the health bar, so both must change together.
		doorLife = 1000;	//初始化为1000点生命值
		gl = GameObject.FindWithTag("GameLogicManager").GetComponent<GameLogicManager>();
	}

	/// <summary>
	/// 处理路障生命值
	/// </summary>
	/// <param name="damValue">扣除值</param>
	public void ApplyDamage(int damValue)
	{
		//扣除门的生命值
		doorLife -= damValue;

		// isEndGame keeps repeated hits on a broken door from opening the fail menu again.
		if (doorLife <= 0 && gl != null && gl.isEndGame == false)
		{
			gl.ShowEndMenu(EndType.MissionFail);
		}
	}

	// Update is called once per frame
	void Update () 
	{
		//更新血条
		if (npcHitpointBar != null)  
		{
			// Turns the bar to face the camera.
			npcHitpointBar.transform.rotation = Camera.main.transform.rotation;
			npcHitpointBar.value = doorLife / 1000.0f;
		}	
	}
}
