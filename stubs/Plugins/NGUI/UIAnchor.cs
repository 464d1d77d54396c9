// Stand-in for NGUI's UIAnchor: keeps its object at a side of the camera's view (nothing is drawn here;
// the camera it answers to is kept).
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public Camera uiCamera;
}
