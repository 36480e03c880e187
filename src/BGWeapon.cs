using UnityEngine;

public class BGWeapon : MonoBehaviour 
{
    public float rotateSpeed;

	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
        // rotateSpeed is in degrees per frame about the Y axis, because it is not scaled by
        // deltaTime.
        transform.Rotate(Vector3.up * rotateSpeed);
	}
}
