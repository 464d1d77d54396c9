/*
 * Unity component defining Start and Update message methods, both with empty bodies.
 */
using UnityEngine;

public class Huodongstar : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
