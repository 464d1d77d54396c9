/*
 * Component holding a transporter id plus camera angle, offset, distance and FOV; Create returns a
 * new "zone" GameObject carrying it.
 */
using UnityEngine;

public class Zone : IDObject {
	public int transporter_id;	// 在这个区域内的传送门id
	public bool configged;
	public Vector3 cameraAngle = new Vector3(37, -50, 0);
	public Vector3 cameraOffset = new Vector3(0, 0, 0);
	public float dist = 22;
	public float FOV = 30f;

	public static GameObject Create()
	{
		var obj = new GameObject();
		obj.name = "zone";
		obj.AddComponent<Zone>();
		return obj;
	}
}
