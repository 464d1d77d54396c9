/*
 * Marks a spawn position with a zone id and radius, caching its transform on Awake.
 */
using UnityEngine;

public class Spawn : IDObject
{
    public Transform getTransform;
	[HideInInspector]
	public  int  zone_id = 1;
    public float radius = 2.0f;

    void Awake()
    {
        getTransform = transform;

        Vector3 vTmp = getTransform.position;

        getTransform.position = vTmp;
    }
}
