/*
 * Holds the drop item parent and the curtimes label of robstarfail.
 */
using UnityEngine;

public class robstarfail : MonoBehaviour
{
    public GameObject pgo_dropitem;
    public UILabel label_curtimes;
}
