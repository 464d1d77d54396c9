/*
 * Holds serialized references for the transfer show view: confirm and cancel colliders, effect
 * objects, source, destination and target hero holders, and three labels, with no code of its own
 * run on load.
 */
using UnityEngine;
public class ui_transfershow : MonoBehaviour
{
    public BoxCollider btn_confrim;
    public BoxCollider but_cancel;
    public GameObject fx_card_juexing;
    public GameObject fx_card_juexing2;
    public GameObject fx_icon_out;
    public GameObject fx_icon_round1;
    public GameObject fx_self3;
    public GameObject fx_star_get;
    public GameObject pgo_herofrom;
    public GameObject pgo_heroto;
    public GameObject pgo_targethero;
    public UILabel label_confirm;
    public UILabel label_transfersuccess;
    public UILabel label_transfersuccess1;

    public void LinkUI()
    {

    }
}
