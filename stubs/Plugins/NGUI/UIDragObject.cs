// Stand-in for NGUI's UIDragObject: an object that follows the drags sent to it.
using UnityEngine;

public class UIDragObject : MonoBehaviour
{
	void OnDrag(Vector2 delta)
	{
		transform.localPosition += new Vector3(delta.x, delta.y, 0f);
	}
}
