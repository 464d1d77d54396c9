/*
 * On Awake, once edStr exists, stores child Texture_1 in recoverdown0. For languages other than ja
 * and sc, it loads main_language/recoverdown, or its _en variant for English.
 */
using UnityEngine;

public class recoverdown : MonoBehaviour
{
    public UITexture texture_1;
    public UITexture recoverdown0;

    private void Awake()
    {
        if (edStr.Inst == null)
        {
            return;
        }
        // Find returns null if no child is named Texture_1, and the GetComponent call then throws.
        this.recoverdown0 = base.transform.Find("Texture_1").GetComponent<UITexture>();
        if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
        {
            this.recoverdown0.mainTexture = ((Config.Get().Language != LanguageType.en) ? Resources.Load<Texture>("main_language/recoverdown") : Resources.Load<Texture>("main_language/recoverdown_en"));
        }
    }

    public void LinkUI()
    {
    }
}
