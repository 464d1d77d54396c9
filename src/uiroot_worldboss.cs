/*
 * Holds a world boss screen's references and no logic: five BoxColliders as click targets, seven
 * GameObjects, ten UILabels and one UISprite, all set on the prefab.
 */
using UnityEngine;

public class uiroot_worldboss : MonoBehaviour
{
    /// <summary>
    /// btn_shownote and btn_shownotes are two separate colliders despite their near-identical
    /// names.
    /// </summary>
    public BoxCollider btn_close_panel;
    public BoxCollider btn_rewardbox;
    public BoxCollider btn_shownote;
    public BoxCollider btn_shownotes;
    public BoxCollider button_reward;
    /// <summary>
    /// The notes panel has a second holder suffixed _hide, and pgo_notesgrid sits beside them.
    /// </summary>
    public GameObject pgo_attacknotes_panel;
    public GameObject pgo_attacknotes_panel_hide;
    public GameObject pgo_notesgrid;
    public GameObject pgo_pivot;
    public GameObject pgo_reward_item;
    public GameObject pgo_reward_panel;
    public GameObject pgo_rewardbox_grid;
    /// <summary>
    /// The four boss labels cover blood percent, level, name and prop.
    /// </summary>
    public UILabel label_boss_bloodpercent;
    public UILabel label_boss_level;
    public UILabel label_boss_name;
    public UILabel label_bossprop;
    public UILabel label_dicover;
    public UILabel label_mybossmark;
    public UILabel label_myrank;
    public UILabel label_notes;
    public UILabel label_time;
    public UISprite sprite_treasurebox;
}
