using UnityEngine;

/// <summary>
/// Prefab bindings of a cannon slot on the guild mine screen: the icon of each cannon action and
/// the mask over the slots not selected.
/// </summary>
public class cannon : MonoBehaviour
{
    public GameObject pgo_mask;
    public UISprite sprite_bomb;
    public UISprite sprite_oberserve;
    public UISprite sprite_sword;
    public UITexture texture_encourage;
}
