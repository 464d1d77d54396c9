/*
 * Holds only inspector-set references to two colliders and a label.
 */
using UnityEngine;

public class ui_union_topbar : MonoBehaviour
{
	public UnityEngine.BoxCollider btn_back;
	public UnityEngine.BoxCollider btn_chat;
	public UILabel label_username;
	
	public void LinkUI()
	{
	}
}
