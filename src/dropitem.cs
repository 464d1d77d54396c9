using UnityEngine;

/// <summary>
/// Prefab bindings of a dropped reward item on the unlock reward screen: its icon holder.
/// </summary>
public class dropitem : MonoBehaviour
{
    public GameObject pgo_icon;
}
