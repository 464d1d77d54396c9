/*
 * Holds the one name label of a 3v3 enemy name tag; LinkUI is empty.
 */
using UnityEngine;

public class pvp_3v3_name_enemy : MonoBehaviour
{
    public UILabel label_name;

    public void LinkUI()
    {
    }
}
