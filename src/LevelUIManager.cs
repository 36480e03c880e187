/*
 * Every method here is empty, so calling RefreshTopBarPara has no effect.
 */
using UnityEngine;

public class LevelUIManager
{
	void Start () 
    {
	}
	
	void Update () 
    {
	}

    public static void RefreshTopBarPara()
    {
    }
}
