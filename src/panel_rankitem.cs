using UnityEngine;

/// <summary>
/// Awake fills six mltext labels from edStr.Inst.GetStr when edStr.Inst exists, and skips any that
/// are unassigned. Its keys begin with Panel_rankitem_ with a capital P, unlike the class name, so
/// the prefix cannot be taken from the class name. The other labels and both textures are only held
/// for other code.
/// </summary>
public class panel_rankitem : MonoBehaviour
{
    public UILabel label_jj_paimin;
    public UILabel label_level;
    public UILabel label_name;
    public UILabel label_score;
    public UILabel label_vip_name;
    public UILabel mltext_di1ming;
    public UILabel mltext_di2ming;
    public UILabel mltext_di3ming;
    public UILabel mltext_di4ming;
    public UILabel mltext_jj_name;
    public UILabel mltext_mc;
    public UITexture texture_rankicon;
    public UITexture texture_ranknum;

    private void Awake()
    {
        // With no edStr.Inst, all six labels keep their prefab text.
        if (edStr.Inst != null)
        {
            // For example, mltext_di1ming reads the key Panel_rankitem_mltext_Di1Ming.
            if (mltext_di1ming)
            {
                mltext_di1ming.text = edStr.Inst.GetStr("Panel_rankitem_mltext_Di1Ming");
            }
            if (mltext_di2ming)
            {
                mltext_di2ming.text = edStr.Inst.GetStr("Panel_rankitem_mltext_Di2Ming");
            }
            if (mltext_di3ming)
            {
                mltext_di3ming.text = edStr.Inst.GetStr("Panel_rankitem_mltext_Di3Ming");
            }
            if (mltext_di4ming)
            {
                mltext_di4ming.text = edStr.Inst.GetStr("Panel_rankitem_mltext_Di4Ming");
            }
            // An unassigned label here tests false and is skipped, and the check for mltext_mc
            // still runs.
            if (mltext_jj_name)
            {
                mltext_jj_name.text = edStr.Inst.GetStr("Panel_rankitem_mltext_jj_name");
            }
            if (mltext_mc)
            {
                mltext_mc.text = edStr.Inst.GetStr("Panel_rankitem_mltext_mc");
            }
        }
    }

    public void LinkUI()
    {
    }
}
