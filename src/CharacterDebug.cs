/*
 * Debug component that collects the model name of every card in GameInfoDatabase.info.card into
 * files on Start. It can also switch the main stage's hero image to a given model, or play a named
 * Animator state on that model.
 */
using UnityEngine;

public class CharacterDebug : MonoBehaviour
{
	public static CharacterDebug instance = null;

	public string[] files;
	public bool isEnabled;
	public bool isStart = false;

	bool isOK = false;
	int num = 0;

	GameObject CharaRoot;

	// Use this for initialization
	void Start ()
	{
		files = new string[GameInfoDatabase.info.card.Count];
		int i = 0;
		foreach(var card in GameInfoDatabase.info.card){
			files[i] = card.model;
			i++;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	internal static void Init(GameObject go, GameObject root)
	{
		// Only the first Init call attaches a component, so the first root stays in use.
		if(instance != null){
			return;
		}
		

		instance = go.AddComponent<CharacterDebug>();

		instance.CharaRoot = root;
	}

	void Load(string p){
		StateMainStage stage = StateMainStage.share;
		
		if(stage == null){
			Debug.Log("stage的值为空");
			return;
		}

		stage.mHeroImage.type = HeroImage.Type.ANIMATION;
		stage.mHeroImage.Change(CharaRoot, p, true, 1.0f, "_home");
	}

	void setAnimation(string animationName){
		StateMainStage stage = StateMainStage.share;
		
		// Expects the hero image to have loaded a character whose first child carries the
		// Animator.
		var c = stage.mHeroImage.mCharaObject.transform.GetChild(0).gameObject;
		var animator = c.GetComponent<Animator>();
		animator.StopPlayback();
		animator.Play(animationName);
	}
}
