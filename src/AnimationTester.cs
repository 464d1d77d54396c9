using UnityEngine;
/// <summary>
/// Holds global time scales for attack, move and skill animations, kept alive across scene loads.
/// </summary>
[AddComponentMenu("Game/Tools/AnimationTester")]
public class AnimationTester : MonoBehaviour
{
    public static AnimationTester share;

    public float attackAniTimeScale = 1.0f;

    public float moveAniTimeScale = 1.0f;

    public float skillAniTimeScale = 1.0f;

    /// <summary>
    /// The most recently started instance becomes share, and it survives scene loads.
    /// </summary>
    void Start ()
    {
        share = this;
        DontDestroyOnLoad(this);
    }
}
