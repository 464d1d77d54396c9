/*
 * Holds a hero icon's race sprite and minion object references and runs no logic.
 */
using UnityEngine;

public class heroicon : MonoBehaviour
{
	public UISprite sprite_race;

	public GameObject pgo_minion;

	
	public void LinkUI()
	{
	}
}
