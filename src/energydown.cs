/*
 * When edStr has an instance, Awake replaces the child Texture_1 image with a language-specific
 * asset from Resources, except for ja and sc.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class energydown : MonoBehaviour {
	public UITexture texture_1;
	public UITexture energydown0;

	void Awake()
	{
		if (null == edStr.Inst)
			return;

		// The child lookup overwrites any inspector value of energydown0; texture_1 is not used.
		energydown0 = transform.Find("Texture_1").GetComponent<UITexture>();
		// ja and sc keep the prefab's texture. en loads the _en asset, and every other language
		// loads the plain one.
		if ((Config.Get().Language != LanguageType.ja) && (Config.Get().Language != LanguageType.sc)){
			if (Config.Get().Language == LanguageType.en)
				energydown0.mainTexture = Resources.Load<Texture>("main_language/energydown_en");
			else
				energydown0.mainTexture = Resources.Load<Texture>("main_language/energydown");
		}
	}

	public void LinkUI() {}
}
