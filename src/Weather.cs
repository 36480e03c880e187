/*
 * Hides its object at start about half the time.
 */
using UnityEngine;

public class Weather : MonoBehaviour 
{
	void Start() 
    {
        // The integer upper bound is exclusive, so this yields 1 or 2.
        int indexRain = Random.Range(1, 3);

        if (indexRain == 1) 
        {
            this.gameObject.SetActive(false);
        }
	}	
	void Update () 
    {        
	}
}
