/*
 * Base component for the gadget widgets, carrying a Version that starts at -1.
 */
using UnityEngine;

public class Gadget : MonoBehaviour 
{
	public int Version = -1;
}
