/*
 * Turns the EasyJoystick named PlayerMoveControl into movement input: it reads a move sensitivity
 * from PlayerPrefs, writes the scaled stick axis into the player's InputControl moveInput while
 * the stick moves, and zeroes it when the stick is released.
 */
using UnityEngine;

public class PlayerMoveControl : MonoBehaviour {

	public GameObject player;

    private float sensitivityMove;

	// Use this for initialization
	void Start () {
	
		if(!PlayerPrefs.HasKey("MoveSensivity"))
		{
			PlayerPrefs.SetFloat("MoveSensivity",1.0f);
		}
        // The key is seeded with 1.0 above when it is absent, so the first run reads 1.0.
        sensitivityMove = PlayerPrefs.GetFloat("MoveSensivity");
	}

    #region ----------------------------EasyJoystick Event
    private void OnEnable()
    {
        EasyJoystick.On_JoystickMove += OnJoystickMove;
        EasyJoystick.On_JoystickMoveEnd += OnJoystickMoveEnd;
    }
    private void OnDisable()
    {
        EasyJoystick.On_JoystickMove -= OnJoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= OnJoystickMoveEnd;
    }
    private void OnDestroy()
    {
        EasyJoystick.On_JoystickMove -= OnJoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= OnJoystickMoveEnd;
    }

    private void OnJoystickMoveEnd(MovingJoystick move)
    {
        // Events from every joystick arrive here, so the name check keeps other sticks from moving
        // the player.
        if (move.joystickName == "PlayerMoveControl")
        {
            player.GetComponent<InputControl>().moveInput.x = 0.0f;
            player.GetComponent<InputControl>().moveInput.y = 0.0f;
        }
    }

    private void OnJoystickMove(MovingJoystick move)
    {
        float joyPositionX = move.joystickAxis.x;
        float joyPositionY = move.joystickAxis.y;

        if (move.joystickName == "PlayerMoveControl")
        {
            // A zero axis leaves the last value in place, and only MoveEnd zeroes it; an axis of
            // (1, 0.5) at sensitivity 1 gives (0.7, 0.35).
            if (joyPositionY != 0 || joyPositionX != 0)
            {
                player.GetComponent<InputControl>().moveInput.x = joyPositionX * 0.7f * sensitivityMove;
				player.GetComponent<InputControl>().moveInput.y = joyPositionY * 0.7f *sensitivityMove;
            }

        }
    }
    #endregion
}
