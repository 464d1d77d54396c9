/*
 * Only holds inspector references to its button, labels and texture; LinkUI is empty.
 */
using UnityEngine;

public class enemymine : MonoBehaviour {
	public BoxCollider btn_goto;
	public GameObject pgo_unlock;
	public UILabel label_goto;
	public UILabel label_status;
	public UITexture texture_mine;

	public void LinkUI() {}
}
