/*
 * Holds a serialized collider and a texture reference, and its LinkUI is empty.
 */
using UnityEngine;

public class memberpar : MonoBehaviour
{
    public BoxCollider btn_head;
    public UITexture texture_icon;

    public void LinkUI()
    {
    }
}
