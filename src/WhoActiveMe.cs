/*
 * Logs the object's name whenever it is enabled or disabled, passing the object as log context.
 */
using UnityEngine;

public class WhoActiveMe : MonoBehaviour
{
	private void OnEnable()
	{
		Debug.Log("Enable: " + base.name, base.gameObject);
	}

	private void OnDisable()
	{
		Debug.Log("Disable: " + base.name, base.gameObject);
	}
}
