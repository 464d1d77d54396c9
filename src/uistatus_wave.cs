/*
 * Holds a UILabel field; Awake only tests edStr.Inst and changes nothing either way.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class uistatus_wave : MonoBehaviour
{
	public UILabel label_number;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
	}

	public void LinkUI()
	{
	}
}
