// Stand-in for NGUI's UIWidgetContainer: base of the container and control behaviours.
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}
