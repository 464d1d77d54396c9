/*
 * Shows up to two character portraits beside a dialog box, one slot per DialogPosition, and lights
 * the speaker's slot while greying the other. SetContent and SetQuestion turn the background
 * toward the speaker and pass the text to the base dialog. SetImage then picks one of three
 * actions: replay a face animation, fade a hidden portrait back in, or load a new portrait and
 * slide it in. The fade and load coroutines suspend the typewriter and block clicks, then resume
 * both when they finish. Each ImageInfo holds one slot's root object, its cloned portrait and its
 * fade and display state.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class DialogCharacterImage : DialogBase
{
	private UISprite		dialogBgSprite		= null;
	/// <summary>
	/// Two slots, indexed by casting DialogPosition.Left or Right to int and filled in Init.
	/// </summary>
	private ImageInfo[]		imageInfos			= null;

	/// <summary>
	/// getAnimationName parses the face string as an integer and compares it with these values.
	/// </summary>
	public enum EMOTION_TYPE {
		NONE = 0,
		JOY,
		ANGER,
		SORROW,
		EASY,
	};

	private class ImageInfo
	{
		public enum DispState {
			On,
			Off,
		};
		public enum FadeState {
			NoFading,
			FadingOut,
			FadingIn,
		};
		public GameObject	ui2d_sprite_object		= null;
		public string		ImageName				= null;
		public UISprite		alphaSprite				= null;
		public Animator			animator				= null;
		/// <summary>
		/// fadeState records which alpha tween is running, so onFinishTweenAlpha knows whether to
		/// mark the slot On or Off.
		/// </summary>
		public volatile FadeState	fadeState			= FadeState.NoFading;
		public volatile DispState	dispState			= DispState.On;
		
		/// <summary>
		/// Cached tint that lets Light and Dark return early when their tint is already applied;
		/// Set resets it to true whenever a new clone is built.
		/// </summary>
		bool isLight									= true;
		
		public void Light()
		{
			if (isLight == true)
			{
				return;
			}
			
			// GetComponentsInChildren includes the object's own Transform, which comes first, so
			// t0[0] and t1[0] are the slot root again. elm is therefore every Transform under the
			// slot, inactive ones included, and every UISprite on them is tinted.
			Transform[] t0 = ui2d_sprite_object.transform.GetComponentsInChildren<Transform>(true);
			if (t0.Length > 0)
			{
				Transform top = t0[0];
				
				Transform[] t1 = top.GetComponentsInChildren<Transform>(true);
				if (t1.Length > 0)
				{
					Transform t1_top = t1[0];
					Transform[] elm = t1_top.transform.GetComponentsInChildren<Transform>(true);
					foreach (Transform e in elm)
					{
						UISprite sprite = e.gameObject.GetComponent<UISprite>();
						if (sprite != null)
						{
							sprite.color = Color.white;
						}
					}
				}
			}
			isLight = true;
		}

		public void Dark()
		{
			if (isLight == false)
			{
				return;
			}
			
			Transform[] t0 = ui2d_sprite_object.transform.GetComponentsInChildren<Transform>(true);
			if (t0.Length > 0)
			{
				Transform top = t0[0];
				
				Transform[] t1 = top.GetComponentsInChildren<Transform>(true);
				if (t1.Length > 0)
				{
					Transform t1_top = t1[0];
					Transform[] elm = t1_top.transform.GetComponentsInChildren<Transform>(true);
					foreach (Transform e in elm)
					{
						UISprite sprite = e.gameObject.GetComponent<UISprite>();
						if (sprite != null)
						{
							sprite.color = Color.gray;
						}
					}
				}
			}
			isLight = false;
		}
		
		/// <summary>
		/// The slot is activated before alpha tweens to 1 so the fade is visible. EventDelegate.Set
		/// replaces earlier onFinished callbacks, so only the latest fade reports completion.
		/// </summary>
		public void Fadein(float duration)
		{
			ui2d_sprite_object.SetActive(true);
			TweenAlpha tween = TweenAlpha.Begin(alphaSprite.gameObject,  duration, 1.0f);
			EventDelegate.Set(tween.onFinished, onFinishTweenAlpha);
			fadeState = FadeState.FadingIn;
		}

		public void Fadeout(float duration)
		{
			// The slot is not hidden here; onFinishTweenAlpha deactivates it once alpha reaches 0.
			TweenAlpha tween = TweenAlpha.Begin(alphaSprite.gameObject,  duration, 0.0f);
			EventDelegate.Set(tween.onFinished, onFinishTweenAlpha);
			fadeState = FadeState.FadingOut;
		}		
		
		public void onFinishTweenAlpha()
		{
			switch (fadeState)
			{
			case FadeState.FadingIn:
				dispState = DispState.On;
				break;
			case FadeState.FadingOut:
				dispState = DispState.Off;
				ui2d_sprite_object.SetActive(false);
				break;
			}
			// A NoFading state only resets the field; display state is left as is.
			fadeState = FadeState.NoFading;
		}

		/// <summary>
		/// Replaces the slot's portrait with a clone of sprite_object_; a null source returns early
		/// and leaves the old portrait in place. The source is deactivated first, so the clone
		/// starts inactive and is activated only after its local transform is copied.
		/// Object.Destroy is deferred to the end of the frame, so childCount stays stable while the
		/// loop runs.
		/// </summary>
		internal void Set(GameObject sprite_object_, string imageName_, string animationName)
		{
			if (sprite_object_ == null)
			{
				return;
			}
			sprite_object_.SetActive(false);
			for (int i = 0; i < ui2d_sprite_object.transform.childCount; ++i)
			{
				Transform child = ui2d_sprite_object.transform.GetChild(i);
				GameObject.Destroy(child.gameObject);
			}
			GameObject new_object = UnityEngine.Object.Instantiate(sprite_object_);
			new_object.transform.parent = ui2d_sprite_object.transform;
			new_object.transform.localScale = new Vector3(sprite_object_.transform.localScale.x, sprite_object_.transform.localScale.y, sprite_object_.transform.localScale.z);
			new_object.transform.localPosition = new Vector3(sprite_object_.transform.localPosition.x, sprite_object_.transform.localPosition.y, sprite_object_.transform.localPosition.z);
			new_object.transform.localRotation = new Quaternion(sprite_object_.transform.localRotation.x, sprite_object_.transform.localRotation.y, sprite_object_.transform.localRotation.z, sprite_object_.transform.localRotation.w);
			new_object.SetActive(true);
			// This sprite is what the fade tweens drive; OnImage and OffImage fade only when it is
			// non-null.
			alphaSprite = new_object.AddComponent<UISprite>();
			ImageName = imageName_;
			isLight = true;
			ui2d_sprite_object.SetActive(true);
			animator = new_object.GetComponent<Animator>();
			Debug.Log("play :" + imageName_ + animationName);
			// The state name is the image name plus the suffix, e.g. "chara01" with face "2" plays
			// "chara01_2d_anger".
			animator.Play(imageName_ + animationName);
		}
	}
	/// <summary>
	/// Binds the Chara_left and Chara_right children to the two slots, clears their UI2DSprite and
	/// sets depth 1.
	/// </summary>
	protected override void Init()
	{
		base.Init();
		
		GameObject ngui_2d_root = StateManager.share.ngui_2d_root;
		
		dialogBgSprite = GenericHelper.FindChildWidgetByName<UISprite>(this.gameObject, "dialog_bg");
		
		int image_num = 2;
		imageInfos = new ImageInfo[image_num];
		for (int i = 0; i < image_num; ++i)
		{
			imageInfos[i] = new ImageInfo();
		}
		
		GameObject ui2d_sprite_object;
		ui2d_sprite_object = GenericHelper.FindChildByName(this.gameObject, "Chara_left");
		UI2DSprite sprite_object_left = ui2d_sprite_object.GetComponent<UI2DSprite>();
		sprite_object_left.sprite2D = null;
		sprite_object_left.depth = 1;
		imageInfos[(int)DialogPosition.Left].ui2d_sprite_object =  (ui2d_sprite_object != null) ? ui2d_sprite_object : null;
		ui2d_sprite_object = GenericHelper.FindChildByName(this.gameObject, "Chara_right");
		UI2DSprite sprite_object_right = ui2d_sprite_object.GetComponent<UI2DSprite>();
		sprite_object_right.sprite2D = null;
		sprite_object_right.depth = 1;
		imageInfos[(int)DialogPosition.Right].ui2d_sprite_object =  (ui2d_sprite_object != null) ? ui2d_sprite_object : null;
	}
	
	// 破棄
	public override void Destroy()
	{
		base.Destroy();
		foreach (ImageInfo imageInfo in imageInfos)
		{
			imageInfo.ui2d_sprite_object.SetActive(false);
		}
	}
	
	// ダイアログの内容設定(外部から呼ばれる)
	public override void SetContent(string name, string imageName, DialogPosition position, string text, Action nextAction, string face)
	{
		// A left speaker keeps the bubble unflipped; any other position mirrors it horizontally.
		if (dialogBgSprite)
		{
			if (position == DialogPosition.Left)
			{
				dialogBgSprite.flip = UIBasicSprite.Flip.Nothing;
			}
			else
			{
				dialogBgSprite.flip = UIBasicSprite.Flip.Horizontally;
			}
		}

		base.SetContent(name, imageName, position, text, nextAction, face);
		
		ImageInfo imageInfo = imageInfos[(int)position];
		SetImage(imageInfo, imageName, position, face);
	}

	public override void SetQuestion(string name, string imageName, DialogPosition position, string text, string select1_id, string select1_text, string select2_id, string select2_text, Action nextAction, string face)
	{
		if (dialogBgSprite)
		{
			if (position == DialogPosition.Left)
			{
				dialogBgSprite.flip = UIBasicSprite.Flip.Nothing;
			}
			else
			{
				dialogBgSprite.flip = UIBasicSprite.Flip.Horizontally;
			}
		}
		base.SetQuestion(name, imageName, position, text, select1_id, select1_text, select2_id, select2_text, nextAction, face);

		ImageInfo imageInfo = imageInfos[(int)position];
		SetImage(imageInfo, imageName, position, face);
	}

	// Action イメージ消去
	public override bool off(DialogPosition position)
	{
		// Returns true at once; the script resumes through ScriptManager only after the fade-out
		// coroutine ends.
		ImageInfo imageInfo = imageInfos[(int)position]; 
		StartCoroutine(OffImage(imageInfo, position, ()=>{ScriptManager.share.Resume();}));
		return true;
	}
	
	// イメージ指定
	private void SetImage(ImageInfo imageInfo, string imageName, DialogPosition position, string face)
	{
		// Here left means the speaker's slot and right the other slot, so the speaker is always
		// lit whichever side it is on.
		ImageInfo left  = null;
		ImageInfo right = null;
		if (position == DialogPosition.Left)
		{
			left  = imageInfos[(int)DialogPosition.Left];
			right = imageInfos[(int)DialogPosition.Right];
		}
		else
		{
			left  = imageInfos[(int)DialogPosition.Right];
			right = imageInfos[(int)DialogPosition.Left];
		}

		// Same name and hidden: fade back in. Same name and shown: replay the face animation.
		// Different name: CreateImage fades out, loads and slides in the new portrait.
		if (imageName == imageInfo.ImageName)
		{
			if (imageInfo.dispState == ImageInfo.DispState.Off)
			{
				typewritter.Suspend();
				StartCoroutine(OnImage(imageInfo, position, null, face));
			}
			else
			{
				if (imageInfo.animator)
				{
					imageInfo.animator.enabled = true;
					imageInfo.animator.Play(imageInfo.ImageName + getAnimationName(face, imageInfo.ImageName));
				}
			}
		}
		else
		{
			typewritter.Suspend();
			StartCoroutine(CreateImage(imageInfo, imageName, position, face));
		}
		// Tinting applies immediately, before any started coroutine finishes.
		left.Light();
		right.Dark();
	}
	
	/// <summary>
	/// Fades in over 0.2 s with clicks blocked, then runs nextAction. It then plays the face
	/// animation and resumes the typewriter that SetImage suspended. Without alphaSprite it skips
	/// the fade and nextAction.
	/// </summary>
	private IEnumerator OnImage(ImageInfo imageInfo, DialogPosition position, Action nextAction, string face)
	{
		if (imageInfo.alphaSprite != null)
		{
			SetEnabledClick(false);
			float fadeTime = 0.2f;
			imageInfo.Fadein(fadeTime);
			yield return new WaitForSeconds(fadeTime);
			SetEnabledClick(true);
			if (nextAction != null) {
				nextAction();
			}
		}
		if (imageInfo.animator)
		{
			imageInfo.animator.enabled = true;
			imageInfo.animator.Play(imageInfo.ImageName + getAnimationName(face, imageInfo.ImageName));
		}
		typewritter.Resume();
	}
	/// <summary>
	/// Starts the fade-out, stops the Animator and hides the eye_ and mouth_ parts immediately,
	/// then waits out the fade. nextAction runs even when there is nothing to fade.
	/// </summary>
	private IEnumerator OffImage(ImageInfo imageInfo, DialogPosition position, Action nextAction = null)
	{
		if (imageInfo.alphaSprite != null)
		{
			SetEnabledClick(false);
			float fadeTime = 0.2f;
			imageInfo.Fadeout(fadeTime);
			if (imageInfo.animator)
			{
				imageInfo.animator.enabled = false;
			}
			Dictionary<string, Transform> eyes = GenericHelper.FindChildrenByPartName(imageInfo.ui2d_sprite_object, "eye_");
			foreach (KeyValuePair<string, Transform> eye in eyes)
			{
				eye.Value.gameObject.SetActive(false);
			}
			Dictionary<string, Transform> mouths = GenericHelper.FindChildrenByPartName(imageInfo.ui2d_sprite_object, "mouth_");
			foreach (KeyValuePair<string, Transform> mouth in mouths)
			{
				mouth.Value.gameObject.SetActive(false);
			}
			
			yield return new WaitForSeconds(fadeTime);
			SetEnabledClick(true);
		}
		if (nextAction != null) {
			nextAction();
		}
	}
	
	/// <summary>
	/// Starts loading the "_2d" bundle, then runs OffImage as a nested coroutine while the load
	/// proceeds. It polls each frame until every load is done, builds a template, clones it into
	/// the slot and slides the slot in.
	/// </summary>
	private IEnumerator CreateImage(ImageInfo imageInfo, string imageName, DialogPosition position, string face)
	{
		SetEnabledClick(false);
		
		if (!String.IsNullOrEmpty(imageName))
		{
			AssetBundleManager.Get().LoadImage(imageName+"_2d", null);
		}

		yield return OffImage(imageInfo, position);

		GameObject sprite_object = null;
		
		if (!String.IsNullOrEmpty(imageName))
		{
			while (AssetBundleManager.Get().IsAllLoad() == false)
			{
				yield return new WaitForEndOfFrame();
			}

			sprite_object = BasePlayer.CreateImage(imageName+"_2d", true);
		}		
		
		// An empty or null name leaves sprite_object null, so Set keeps the old, now hidden,
		// portrait.
		imageInfo.Set(sprite_object, imageName, getAnimationName(face, imageName));				

		// The template only serves as the clone source, so it is destroyed once the slot holds its
		// copy.
		GameObject.Destroy(sprite_object);

		float duration = 0.2f;		
		// The slide starts one sprite width outward: with x = -300 and width 400, the left slot
		// starts at -700 and the right slot at 100. After the wait the position is set exactly
		// back to org_pos.
		Vector3 org_pos = imageInfo.ui2d_sprite_object.transform.localPosition;
		float Width = imageInfo.ui2d_sprite_object.GetComponent<UI2DSprite>().width;
		if (position == DialogPosition.Left)
		{
			TweenPosition tp = TweenPosition.Begin(imageInfo.ui2d_sprite_object, duration, Vector3.zero);
			tp.from = new Vector3(org_pos.x - Width, org_pos.y, org_pos.z);
			tp.to = new Vector3(org_pos.x, org_pos.y, org_pos.z);
		}
		else
		{
			TweenPosition tp = TweenPosition.Begin(imageInfo.ui2d_sprite_object, duration, Vector3.zero);
			tp.from = new Vector3(org_pos.x + Width, org_pos.y, org_pos.z);
			tp.to = new Vector3(org_pos.x, org_pos.y, org_pos.z);
		}		
		yield return new WaitForSeconds(duration);

		typewritter.Resume();
		
		imageInfo.ui2d_sprite_object.transform.localPosition = new Vector3(org_pos.x, org_pos.y, org_pos.z);
		
		SetEnabledClick(true);
	}

	/// <summary>
	/// Takes the first card whose model occurs in id. Because &amp;&amp; binds before ||, emotion
	/// suffixes apply when that card has character_effect 1 or when no card matches. Otherwise, or
	/// when face is not an integer from 0 to 4, the result is "_2d_noeff". For example, "1" gives
	/// "_2d_fun", "4" gives "_2d_normal" and "7" gives "_2d_noeff".
	/// </summary>
	string getAnimationName(string face, string id = "")
	{
		Debug.Log("animation Image name:" + id);

		Card2pb.Card targetCard = null;
		foreach (var card in GameInfoDatabase.info.card)
		{
			if (id != null && id.IndexOf(card.model) >= 0)
			{
				targetCard = card;
				break;
			}
		}

		if (targetCard != null && targetCard.character_effect == 1 || targetCard ==null)
		{
			int emotion = (int)EMOTION_TYPE.NONE;
			if (int.TryParse(face, out emotion))
			{
				switch (emotion)
				{
				case (int)EMOTION_TYPE.NONE:
					return "_2d_normal";
				case (int)EMOTION_TYPE.JOY:
					return "_2d_fun";
				case (int)EMOTION_TYPE.ANGER:
					return "_2d_anger";
				case (int)EMOTION_TYPE.SORROW:
					return "_2d_sad";
				case (int)EMOTION_TYPE.EASY:
					return "_2d_normal";
				default:
					break;
				}
			}
		}
		return "_2d_noeff";
	}
}
