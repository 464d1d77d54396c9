using UnityEngine;

/// <summary>
/// Stores a SceneState reference on the prefab's GameObject.
/// </summary>
public class UIPrefabLinkState : MonoBehaviour
{
	public SceneState CurrentSceneState;
}
