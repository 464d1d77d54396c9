/*
 * Holds the message label and circle texture of root_networkwaitingbox.
 */
using UnityEngine;

public class root_networkwaitingbox : MonoBehaviour
{
    public UILabel label_message;
    public UITexture texture_circle;
}
