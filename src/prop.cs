/*
 * Holds the name, value and added-value labels of one property line.
 */
using UnityEngine;

public class prop : MonoBehaviour
{
    public UILabel label_prop_add;
    public UILabel label_prop_name;
    public UILabel label_prop_value;

    public void LinkUI()
    {
    }
}
