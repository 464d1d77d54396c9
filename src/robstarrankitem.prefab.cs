/*
 * Holds the labels and rank number texture of a robstarrankitem row.
 */
using UnityEngine;

public class robstarrankitem : MonoBehaviour
{
    public UILabel label_playername;
    public UILabel label_rank;
    public UILabel label_totalscore;
    public UILabel label_unionlevel;
    public UITexture texture_ranknum;
}
