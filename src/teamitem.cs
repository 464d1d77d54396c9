/*
 * Holds editor-assigned references for a teamitem row: a join button, a level range label, a type
 * label and three numbered sets of head, level, name and icon.
 */
using UnityEngine;

public class teamitem : MonoBehaviour
{
    public BoxCollider btn_join;
    /// <summary>
    /// Fields ending in 1 to 3 form one set per slot, so a fourth slot would need a field of each
    /// kind.
    /// </summary>
    public BoxCollider btn_team_head1;
    public BoxCollider btn_team_head2;
    public BoxCollider btn_team_head3;
    public UILabel label_level_between;
    public UILabel label_team_level1;
    public UILabel label_team_level2;
    public UILabel label_team_level3;
    public UILabel label_team_name1;
    public UILabel label_team_name2;
    public UILabel label_team_name3;
    public UILabel label_team_type;
    public UITexture texture_team_icon1;
    public UITexture texture_team_icon2;
    public UITexture texture_team_icon3;
}
