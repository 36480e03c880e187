// Replacement of the NGUI widgets that the scripts use: labels, sliders, toggles, buttons, click listeners, tweens and the HUD text.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UISprite : MonoBehaviour
{
}

public class UIToggle : MonoBehaviour
{
    public bool value;
}

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 640;
}

public class UIButtonColor : MonoBehaviour
{
    public enum State
    {
        Normal,
        Pressed,
        Disabled,
    }

    public State state { get; private set; }

    /// <summary>
    /// Stores the state only. In NGUI, SetState also tints the button toward that state's colour,
    /// at once if instant is set.
    /// </summary>
    public void SetState(State state, bool instant)
    {
        this.state = state;
    }
}

public class UIButton : UIButtonColor
{
    public bool isEnabled = true;
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    void OnClick()
    {
        UIButton button = GetComponent<UIButton>();
        if (onClick != null && (!button || button.isEnabled))
        {
            onClick(gameObject);
        }
    }
}

public abstract class UITweener : MonoBehaviour
{
    public float duration = 0.3f;
    public float tweenFactor;
    private int direction;

    public void PlayForward()
    {
        direction = 1;
    }

    public void PlayReverse()
    {
        direction = -1;
    }

    void Update()
    {
        if (direction == 0)
        {
            return;
        }
        tweenFactor = System.Math.Clamp(tweenFactor + direction * Time.unscaledDeltaTime / duration, 0f, 1f);
        Sample(tweenFactor);
        if (tweenFactor == 0f || tweenFactor == 1f)
        {
            direction = 0;
        }
    }

    protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Sample(float factor)
    {
        transform.localPosition = Vector3.Lerp(from, to, factor);
    }
}

public class TweenScale : UITweener
{
    public Vector3 from;
    public Vector3 to = Vector3.one;

    protected override void Sample(float factor)
    {
        transform.localScale = Vector3.Lerp(from, to, factor);
    }
}

public class HUDText : MonoBehaviour
{
    /// <summary>
    /// Prints the text to the console and ignores color and stayDuration; NGUI's HUD text shows
    /// floating text on screen instead.
    /// </summary>
    public void Add(object text, Color color, float stayDuration)
    {
        System.Console.WriteLine("HUD: " + text);
    }
}

public class UIFollowTarget : MonoBehaviour
{
    public Transform target;
}
