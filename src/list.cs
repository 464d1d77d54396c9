/*
 * Holds an area label, a fight collider, and description and fight point labels; no logic.
 */
using UnityEngine;

public class list : MonoBehaviour
{
	public UILabel label_area;

	public UnityEngine.BoxCollider btn_fight;

	public UILabel label_desc;

	public UILabel label_fightpoint;

	
	public void LinkUI()
	{
	}
}
