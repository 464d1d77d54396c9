/*
 * On Awake, once edStr exists, stores child Texture_1 in mabi0. Unless the language is ja or sc,
 * it then loads main_language/mabi from Resources, or mabi_en for English.
 */
using UnityEngine;

public class paralysis : MonoBehaviour
{
    public UITexture texture_1;
    public UITexture mabi0;

    private void Awake()
    {
        if (edStr.Inst == null)
        {
            return;
        }
        this.mabi0 = base.transform.Find("Texture_1").GetComponent<UITexture>();
        if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
        {
            this.mabi0.mainTexture = ((Config.Get().Language != LanguageType.en) ? Resources.Load<Texture>("main_language/mabi") : Resources.Load<Texture>("main_language/mabi_en"));
        }
    }

    public void LinkUI()
    {
    }
}
