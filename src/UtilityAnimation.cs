/*
 * Holds a one-way isEnd flag that End sets true; nothing here resets it.
 */
using System.Xml.Serialization;
using UnityEngine;

public class UtilityAnimation : MonoBehaviour 
{

	public bool isEnd = false;

	public void End()
	{
		isEnd = true;
	}
}
