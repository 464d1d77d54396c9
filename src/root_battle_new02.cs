/*
 * Holds editor-assigned references to the battle screen controls of root_battle_new02. It has no
 * logic, and its fields are grouped by type: colliders, then GameObjects, labels and sprites.
 */
using UnityEngine;

public class root_battle_new02 : MonoBehaviour
{
    /// <summary>
    /// Click targets; but_playstop is a BoxCollider like the btn_ fields.
    /// </summary>
    public BoxCollider btn_cutin;
    public BoxCollider btn_guide;
    public BoxCollider but_playstop;
    public GameObject fx_pvp_jihuo1;
    public GameObject fx_pvp_jihuo2;
    public GameObject fx_pvp_jihuo3;
    public GameObject pgo_click_icon;
    /// <summary>
    /// Team icons come as separate numbered fields, three for each side.
    /// </summary>
    public GameObject pgo_enemyteam_icon1;
    public GameObject pgo_enemyteam_icon2;
    public GameObject pgo_enemyteam_icon3;
    public GameObject pgo_ennemy_hp;
    public GameObject pgo_gu_wu;
    public GameObject pgo_myteam_icon1;
    public GameObject pgo_myteam_icon2;
    public GameObject pgo_myteam_icon3;
    public GameObject pgo_own_hp;
    public GameObject pgo_reborn;
    public GameObject pgo_team_player;
    public UILabel label_encourage;
    public UILabel label_message1;
    public UILabel label_message2;
    public UILabel label_moneybox;
    public UILabel label_ping;
    public UILabel label_rate;
    public UILabel label_reborncd;
    public UILabel label_timescale1;
    public UILabel label_timescale2;
    public UILabel label_timescale3;
    public UILabel label_treasurebox;
    /// <summary>
    /// The mltext_ fields are UILabels like the label_ ones.
    /// </summary>
    public UILabel mltext_skill_out_range;
    public UILabel mltext_use_skill_guide;
    public UISprite sprite_guide_hand;
    public UISprite sprite_moneybox;
    public UISprite sprite_sendmessage;
    public UISprite sprite_skill_hand;
    public UISprite sprite_treasurebox;
}
