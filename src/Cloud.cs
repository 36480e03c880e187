/*
 * Scrolls an object left at speed units per second and jumps it back to the right bound's x once
 * it reaches the left bound, keeping y and z.
 */
using UnityEngine;

public class Cloud : MonoBehaviour 
{
    public float speed;

    public Transform leftBoundPos = null;
    private float leftBoundX;

    public Transform rightBoundPos = null;
    private float rightBoundX;

    private float defaultSpeed;

	// Use this for initialization
	void Start () 
    {
        defaultSpeed = 0.1f;
        // An unset speed of 0 falls back to 0.1 units per second.
        if (speed == 0)
        {
            speed = defaultSpeed;
        }
        // Bound x values are read once, so later moves of the bound transforms are ignored.
        leftBoundX = leftBoundPos.position.x;
        rightBoundX = rightBoundPos.position.x;
	}
	
	// Update is called once per frame
	void Update () 
    {
        transform.Translate(Vector3.left * Time.deltaTime * speed);
        if (transform.position.x <= leftBoundX)
        {
            transform.position = new Vector3(rightBoundX, transform.position.y, transform.position.z);
        }
	}
}
