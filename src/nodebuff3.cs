/*
 * Awake replaces the texture on child Texture_1 with a language-specific asset from Resources, and
 * keeps the prefab's texture for ja and sc.
 */
using UnityEngine;

public class nodebuff3 : MonoBehaviour
{
    public UITexture nodebuff30;
    public UITexture texture_1;

    private void Awake()
    {
        // When edStr.Inst is null, nothing is looked up or loaded.
        if (edStr.Inst != null)
        {
            // Transform.Find returns null when Texture_1 is missing, and GetComponent then throws,
            // even for ja and sc.
            nodebuff30 = base.transform.Find("Texture_1").GetComponent<UITexture>();
            // en loads main_language/nodebuff3_en, and every other language except ja and sc loads
            // main_language/nodebuff3; if the asset is missing, Resources.Load returns null.
            if ((Config.Get().Language != LanguageType.ja) && (Config.Get().Language != LanguageType.sc))
            {
                if (Config.Get().Language == LanguageType.en)
                {
                    nodebuff30.mainTexture = Resources.Load<Texture>("main_language/nodebuff3_en");
                }
                else
                {
                    nodebuff30.mainTexture = Resources.Load<Texture>("main_language/nodebuff3");
                }
            }
        }
    }

    public void LinkUI()
    {
    }
}
