using UnityEngine;

public class uv_animation_sprint : MonoBehaviour
{      
    public float Animation_Speed = 15.0f;               // Animations per second//

    public float Size_X        = 4.0f;      // Length of sprite array that represents the animation   //
    public float Size_Y    = 4.0f;      // Height of sprite array that represents the animation    //

    private float newOffsetU;
    private float newOffsetV;

    void Update ()
    {
        // index counts frames since startup, and row counts finished rows of Size_X frames. For
        // example, frame 15 on 4 columns gives 15/4 = 3.75, which leaves U at 0.75, the fourth
        // column.
        float index = Mathf.Floor(Time.time * Animation_Speed);
        float row = Mathf.Floor(Time.time * Animation_Speed / Size_X);

        float count_X = index / Size_X;
        float count_Y = row / Size_Y;

        newOffsetU = count_X;
        newOffsetV = -1.0F/Size_Y  - count_Y;

        // Casting truncates toward zero, so the negative V keeps a fraction in (-1, 0].
        int intU = ((int)newOffsetU);
        int intV = ((int)newOffsetV);

        float offsetU = newOffsetU - intU;
        float offsetV = newOffsetV - intV;

        if(GetComponent<Renderer>())
        {
            GetComponent<Renderer>().material.mainTextureOffset =  new Vector2(offsetU, offsetV);

            GetComponent<Renderer>().material.mainTextureScale = new Vector2(1.0f/Size_X ,1.0f/Size_Y);
        }
    }
}
