/*
 * On Awake, once edStr exists, stores child Texture_1 in repel0. Unless the language is ja or sc,
 * it loads main_language/repel, or repel_en for English.
 */
using UnityEngine;

public class repel : MonoBehaviour
{
    public UITexture texture_1;
    public UITexture repel0;

    private void Awake()
    {
        if (edStr.Inst == null)
        {
            return;
        }
        this.repel0 = base.transform.Find("Texture_1").GetComponent<UITexture>();
        if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
        {
            this.repel0.mainTexture = ((Config.Get().Language != LanguageType.en) ? Resources.Load<Texture>("main_language/repel") : Resources.Load<Texture>("main_language/repel_en"));
        }
    }

    public void LinkUI()
    {
    }
}
