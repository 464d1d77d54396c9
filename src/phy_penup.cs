/*
 * On Awake, once edStr exists, stores child Texture_1 in phy_penup0. For any language but ja and
 * sc, it replaces that texture with main_language/phy_penup from Resources, or phy_penup_en for
 * English.
 */
using UnityEngine;

public class phy_penup : MonoBehaviour
{
    public UITexture texture_1;
    public UITexture phy_penup0;

    private void Awake()
    {
        if (edStr.Inst == null)
        {
            return;
        }
        this.phy_penup0 = base.transform.Find("Texture_1").GetComponent<UITexture>();
        if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
        {
            this.phy_penup0.mainTexture = ((Config.Get().Language != LanguageType.en) ? Resources.Load<Texture>("main_language/phy_penup") : Resources.Load<Texture>("main_language/phy_penup_en"));
        }
    }

    public void LinkUI()
    {
    }
}
