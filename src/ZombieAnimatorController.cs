/*
 * Start and Update are both empty, so attaching this component does nothing.
 */
using UnityEngine;

public class ZombieAnimatorController : MonoBehaviour
{
	void Start () 
    {
	}
	
	void Update () 
    {
	}
}
