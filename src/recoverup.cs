/*
 * On Awake, once edStr exists, stores child Texture_1 in recoverup0. For other languages, it swaps
 * in main_language/recoverup, or recoverup_en for English.
 */
using UnityEngine;

public class recoverup : MonoBehaviour
{
    public UITexture texture_1;
    public UITexture recoverup0;

    private void Awake()
    {
        if (edStr.Inst == null)
        {
            return;
        }
        this.recoverup0 = base.transform.Find("Texture_1").GetComponent<UITexture>();
        // Japanese and simplified Chinese skip this branch and keep the prefab texture unchanged.
        if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
        {
            this.recoverup0.mainTexture = ((Config.Get().Language != LanguageType.en) ? Resources.Load<Texture>("main_language/recoverup") : Resources.Load<Texture>("main_language/recoverup_en"));
        }
    }

    public void LinkUI()
    {
    }
}
