/*
 * Slides a texture once across the renderer after a delay, using one of three effect shaders
 * picked by ShaderType. Start maps the enum to a shader name; Update computes the U offset from
 * time, and each frame reassigns shader, tint colour, mask texture, repeat wrapping and offset on
 * the renderer's material.
 */
using UnityEngine;

public class uv_plan_animation : MonoBehaviour
{
    public  float               Delay_Time;
    public  ColorScrollType     ShaderType;
    public  Color               Draw_Color;
    public  Texture             Texture_Mask;
    public float Move_SpeedU = 0.1f;
    //-------------------------------//
    public enum ColorScrollType
    {
        Additive,
        Alpha_Blend,
        Multiply_Double,
    };
    //-------------------------------//
    private string      Shader_Type;
    private float       newOffsetU;

    void Start()
    {
        if (ShaderType == ColorScrollType.Additive)
        {
            Shader_Type = "FX/model/uv_plan_animation_additive";
        }
        else if (ShaderType == ColorScrollType.Alpha_Blend)
        {
            Shader_Type = "FX/model/uv_plan_animation_blended";
        }
        else if (ShaderType == ColorScrollType.Multiply_Double)
        {
            Shader_Type = "FX/model/uv_plan_animation_multiply_double";
        }
    }

    void Update()
    {
        // U sits at -1 before the delay, then rises by Move_SpeedU per second and holds at 1.
        // Example: delay 2 and speed 0.1 give U = -1 + 10 * 0.1 = 0 at time 12.
        newOffsetU = -1.0f;

        Debug.Log("Draw_Color : " + Draw_Color);

        if (Time.time > Delay_Time)
        {
            newOffsetU = -1.0f + (Time.time - Delay_Time) * Move_SpeedU;

            if (newOffsetU >= 1.0f)
            {
                newOffsetU = 1.0f;
            }      
        }

        if(GetComponent<Renderer>())
        {
            // Uses the shader name chosen in Start; reading material gives this renderer its own
            // material instance.
            GetComponent<Renderer>().material.shader = Shader.Find(Shader_Type);

            GetComponent<Renderer>().material.SetColor("_TintColor", Draw_Color);

            GetComponent<Renderer>().material.SetTexture("_Mask", Texture_Mask);

            GetComponent<Renderer>().material.mainTexture.wrapMode = TextureWrapMode.Repeat;

            GetComponent<Renderer>().material.mainTextureOffset =  new Vector2(newOffsetU, 0);
        }
    }
}
