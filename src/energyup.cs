/*
 * When edStr has an instance, Awake swaps the child Texture_1 image for a language-specific asset
 * from Resources, except for ja and sc.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class energyup : MonoBehaviour {
	public UITexture texture_1;
	public UITexture energyup0;

	void Awake()
	{
		if (null == edStr.Inst)
			return;

		// This overwrites any inspector value of energyup0; texture_1 is not read here.
		energyup0 = transform.Find("Texture_1").GetComponent<UITexture>();
		// ja and sc keep the prefab's texture. en loads the _en asset and any other language the
		// plain one.
		if ((Config.Get().Language != LanguageType.ja) && (Config.Get().Language != LanguageType.sc)){
			if (Config.Get().Language == LanguageType.en)
				energyup0.mainTexture = Resources.Load<Texture>("main_language/energyup_en");
			else
				energyup0.mainTexture = Resources.Load<Texture>("main_language/energyup");
		}
	}

	public void LinkUI() {}
}
