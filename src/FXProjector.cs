/*
 * Snaps the object onto ground below it when enabled: a downward ray against the "ground" layer
 * places it 0.1 units above the hit, aligned to the surface normal. With no hit the transform
 * stays unchanged.
 */
using UnityEngine;

[AddComponentMenu("Game/Tools/FXProjector")]
public class FXProjector : UnityEngine.MonoBehaviour
{
	bool isInit;

	void OnEnable()
	{
		Collide();
	}
	
	public void Collide()
	{
		if (isInit)
		{
			return;
		}
		Ray ray = new Ray(transform.position, Vector3.down);
		RaycastHit ray_hit_info;
		bool hit = Physics.Raycast(ray, out ray_hit_info, Mathf.Infinity, GenericHelper.GetLayerMask("ground"));
		if (hit)
		{
			Vector3 pos = ray_hit_info.point;
			pos.y += 0.1f;
			transform.up = ray_hit_info.normal;
			transform.position = pos;
		}
	}
}
