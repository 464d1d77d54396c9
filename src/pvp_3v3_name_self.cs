/*
 * Holds the one name label of a 3v3 own-side name tag; LinkUI is empty.
 */
using UnityEngine;

public class pvp_3v3_name_self : MonoBehaviour
{
    public UILabel label_name;

    public void LinkUI()
    {
    }
}
