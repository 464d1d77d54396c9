using UnityEngine;

/// <summary>
/// Base of the small effect scripts: whether their tweens run on real time (ignoring the battle's
/// time scale).
/// </summary>
public class FXScriptsBase : MonoBehaviour
{
    public bool m_ignoreTimeScale;
}
