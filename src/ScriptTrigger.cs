using UnityEngine;

/// <summary>
/// Scripted control of a guided battle, present while its object is in the scene (Get). Its
/// switches can hold units back; use_attack off stops normal attacks.
/// </summary>
public class ScriptTrigger : MonoBehaviour
{
    public static ScriptTrigger Get;

    public bool use_attack = true;

    void Awake()
    {
        Get = this;
    }

    void OnDestroy()
    {
        if (Get == this)
        {
            Get = null;
        }
    }
}
