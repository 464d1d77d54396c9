/*
 * On Awake, sets ten mltext labels from edStr.Inst.GetStr with fixed keys. Unassigned labels are
 * skipped, and the method returns first when edStr.Inst is null. The six label_own fields, three
 * sprites, wrap content, six colliders and two GameObjects are only stored references.
 */
using UnityEngine;

public class ui_widget_newunionwar_battleranklist : MonoBehaviour {

	/// <summary>
	/// The label_own fields are not written in Awake; their text comes from the prefab or from
	/// other code.
	/// </summary>
	public UILabel label_ownplayername;
	public UILabel label_ownrankkill;
	public UILabel label_ownranklevel;
	public UILabel label_ownranknum;
	public UILabel label_ownrankscore;
	public UILabel label_ownunionname;
	public UILabel mltext_all;
	public UILabel mltext_index;
	public UILabel mltext_opponent;
	public UILabel mltext_ourself;
	public UILabel mltext_playerkill;
	public UILabel mltext_playerlevel;
	public UILabel mltext_playername;
	public UILabel mltext_playerscore;
	public UILabel mltext_titlename;
	public UILabel mltext_unionname;
	public UISprite sprite_all;
	public UISprite sprite_opponent;
	public UISprite sprite_ourself;
	/// <summary>
	/// NGUI's UIWrapContent reuses a fixed set of child items as a scroll view moves; only the
	/// reference is held here.
	/// </summary>
	public UIWrapContent wrap_list_item;
	public UnityEngine.BoxCollider btn_all;
	public UnityEngine.BoxCollider btn_close;
	public UnityEngine.BoxCollider btn_mask;
	public UnityEngine.BoxCollider btn_opponent;
	public UnityEngine.BoxCollider btn_ourself;
	public UnityEngine.BoxCollider btn_reward;
	public UnityEngine.GameObject pgo_owner;
	public UnityEngine.GameObject widget_battlerankitem;

	/// <summary>
	/// Unity calls this once, on load. Each assignment depends only on edStr.Inst and its key, so
	/// the order of the blocks does not matter.
	/// </summary>
	void Awake() {
	    // Returning here leaves every mltext label with its serialized prefab text.
	    if (edStr.Inst == null) return;

	    if (mltext_all) {
	        mltext_all.text = edStr.Inst.GetStr("ui_widget_newunionwar_battleranklist_mltext_all");
	    }
	    if (mltext_index) {
	        mltext_index.text = edStr.Inst.GetStr("ui_widget_newunionwar_battleranklist_mltext_index");
	    }
	    if (mltext_opponent) {
	        mltext_opponent.text = edStr.Inst.GetStr("ui_widget_newunionwar_battleranklist_mltext_opponent");
	    }
	    if (mltext_ourself) {
	        mltext_ourself.text = edStr.Inst.GetStr("ui_widget_newunionwar_battleranklist_mltext_ourself");
	    }
	    // Keys keep camelCase suffixes such as playerKill while the field names are lowercase.
	    // Keys are passed exactly as written, so the two spellings need not match.
	    if (mltext_playerkill) {
	        mltext_playerkill.text = edStr.Inst.GetStr("ui_widget_newunionwar_battleranklist_mltext_playerKill");
	    }
	    if (mltext_playerlevel) {
	        mltext_playerlevel.text = edStr.Inst.GetStr("ui_widget_newunionwar_battleranklist_mltext_playerLevel");
	    }
	    if (mltext_playername) {
	        mltext_playername.text = edStr.Inst.GetStr("ui_widget_newunionwar_battleranklist_mltext_playerName");
	    }
	    if (mltext_playerscore) {
	        mltext_playerscore.text = edStr.Inst.GetStr("ui_widget_newunionwar_battleranklist_mltext_playerScore");
	    }
	    if (mltext_titlename) {
	        mltext_titlename.text = edStr.Inst.GetStr("ui_widget_newunionwar_battleranklist_mltext_titleName");
	    }
	    if (mltext_unionname) {
	        mltext_unionname.text = edStr.Inst.GetStr("ui_widget_newunionwar_battleranklist_mltext_unionName");
	    }
	}
	public void LinkUI() {
	}

}
