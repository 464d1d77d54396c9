/*
 * When edStr has an instance, Awake swaps the child Texture_1 image for a language-specific
 * Resources asset, except for ja and sc.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class fear : MonoBehaviour {
	public UITexture texture_1;
	public UITexture fear0;

	void Awake()
	{
		if (null == edStr.Inst)
			return;

		fear0 = transform.Find("Texture_1").GetComponent<UITexture>();
		// ja and sc keep the prefab's texture. en loads fear_en, and any other language loads
		// fear.
		if ((Config.Get().Language != LanguageType.ja) && (Config.Get().Language != LanguageType.sc)){
			if (Config.Get().Language == LanguageType.en)
				fear0.mainTexture = Resources.Load<Texture>("main_language/fear_en");
			else
				fear0.mainTexture = Resources.Load<Texture>("main_language/fear");
		}
	}

	public void LinkUI() {}
}
