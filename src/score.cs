/*
 * Holds the three labels of score, set in the editor.
 */
using UnityEngine;

public class score : MonoBehaviour
{
    public UILabel label_dan;
    public UILabel label_mark;
    public UILabel label_prop;
}
