/*
 * Button behaviour for NGUI press events that scales child pictures on press and swaps shaders to
 * show its state. Start caches the original scale, finds the BackGround, Frame and ForeGround
 * children, loads a colour and a grey shader, and applies one. Update re-applies shaders whenever
 * currentState differs from the last applied state, so callers only need to set currentState.
 */
using UnityEngine;

public class CustomButton : MonoBehaviour
{
    public Vector3 pressedScale = new Vector3(1.2f, 1.2f, 1.2f);
    public float duration = 0.2f;

    public enum ButtonState
    {
        Normal,
        Grey,
        Disable,
    }

    public ButtonState currentState;
    /// <summary>
    /// State most recently applied to the shaders, compared in Update to detect changes.
    /// </summary>
    private ButtonState oldState;

    private enum childPicture
    {
        backGround,
        frame,
        foreGround,
        Count
    };
    /// <summary>
    /// Indexed by childPicture; only children whose entry is true scale on press.
    /// </summary>
    public bool[] enableScale = new bool[(int)childPicture.Count];
    
    private Vector3 originScale;
    /// <summary>
    /// Left at one, so a highlighted button returns to its original scale on release.
    /// </summary>
    private Vector3 hoverScale = Vector3.one;
    private GameObject[] picture = new GameObject[(int)childPicture.Count];

    private Shader colorShader;
    private Shader greyShader;
    void Start()
    {
        originScale = transform.localScale;
        // Each child must exist, since reading gameObject from a missing child throws.
        picture[(int)childPicture.backGround] = transform.Find("BackGround").gameObject;
        picture[(int)childPicture.frame] = transform.Find("Frame").gameObject;
        picture[(int)childPicture.foreGround] = transform.Find("ForeGround").gameObject;

        colorShader = ResManager.LoadShader("Unlit/Transparent Colored");
        greyShader = ResManager.LoadShader("Unlit/Transparent Black");

        ApplyShaders();
    }

    void Update()
    {
        if(oldState != currentState)
        {
            ApplyShaders();
        }
    }

    protected virtual void OnPress(bool isPressed)
    {
        // A disabled component or the Disable state ignores presses; Grey still scales.
        bool enable_click = enabled && currentState != ButtonState.Disable;
        if (enable_click)
        {
            for (int i = 0; i < (int)childPicture.Count; ++i)
            {
                if (picture[i] != null && enableScale[i])
                {
                    // Targets come from the button's own scale: with originScale (1,1,1), press
                    // tweens a child to 1.2 and release tweens it back to 1.
                    TweenScale.Begin(picture[i], duration, (isPressed) ? Vector3.Scale(originScale, pressedScale) :
                        (UICamera.IsHighlighted(gameObject) ? Vector3.Scale(originScale, hoverScale) : originScale)).method = UITweener.Method.EaseInOut;
                }
            }
        }
    }

    private void ApplyShaders()
    {
        // Recorded first so Update stops re-applying until currentState changes again.
        oldState = currentState;

        Shader shader = null;

        // Only Normal gets the colour shader; Grey and Disable both get the grey one.
        if(currentState == ButtonState.Normal)
        {
            shader = colorShader;
        }
        else
        {
            shader = greyShader;
        }

        for (int i = 0; i < (int)childPicture.Count; ++i)
        {
            // A failure on one child is logged and the remaining children are still processed.
            try
            {
                Material material = picture[i].GetComponent<UISprite>().material;
                if(material != null)
                {
                    material.shader = shader;
                }
            }
            catch(System.Exception e)
            {
                Debug.LogError(e.ToString() );
            }
        }
    }
}
