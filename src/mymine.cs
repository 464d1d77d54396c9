/*
 * Holds serialized references to two button colliders, a lock object, two labels, a hint sprite
 * and a texture, and its LinkUI is empty.
 */
using UnityEngine;

public class mymine : MonoBehaviour
{
    public BoxCollider btn_mine;
    public BoxCollider btn_reward;
    public GameObject pgo_lock;
    public UILabel label_reward;
    public UILabel label_status;
    public UISprite sprite_hint;
    public UITexture texture_mine;

    public void LinkUI()
    {
    }
}
