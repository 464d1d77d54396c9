/*
 * Holds serialized references to four labels and one texture, and this class neither assigns nor
 * reads them.
 */
using UnityEngine;

public class minewarunionrankitem : MonoBehaviour
{
    public UILabel label_playername;
    public UILabel label_rank;
    public UILabel label_totalscore;
    public UILabel label_unionlevel;
    public UITexture texture_ranknum;

    public void LinkUI()
    {
    }
}
