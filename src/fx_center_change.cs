using UnityEngine;

/// <summary>
/// Effect that carries the reflection texture the scene's reflecting surfaces take
/// (get_reflect_texture).
/// </summary>
public class fx_center_change : MonoBehaviour
{
    public Texture ReflectTex1;
}
