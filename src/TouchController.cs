/*
 * Declares one touch-related constant and two enums whose zero member is Null.
 */
using UnityEngine;

public class TouchController {
	
	public const int ConfirmToggle = 2;
	
	public enum MoveDirectionType
	{
		Null = 0,
		
		Horizontal = 1,
		
		Vertical = 2,
	}
	
	public enum StretchType
	{
		Null = 0,
		
		Close = 1,
		
		Far = 2,
	}

}
