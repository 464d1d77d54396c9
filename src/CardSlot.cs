/*
 * Holds one card and shows its animated model as a child of the slot, keeping the model cycling
 * between idle clips. Create builds the object and calls Init, which goes through SetCard and
 * CreateModelEx to CreateModel. CreateModel spawns the model, parents it, and sets m_animation and
 * m_anitimer. Update counts m_anitimer down and alternates idle and idle_A. PlayRandomAnimation
 * plays a random clip and schedules a coroutine that goes back to idle. Setting a new card
 * destroys the old model first.
 */
using System.Collections;
using System;
using UnityEngine;
using Card2pb;

public class CardSlot : MonoBehaviour
{
	public UserCardData userCard;
	public Card m_card; //the card
	public GameObject model; //the attached playing model its the child of this;
	public Animation m_animation;
	public GameObject posstart;
	public GameObject posend;
	public GameObject poswalk;
	public GameObject shadow;
	public int index = 1;

	/// <summary>
	/// Seconds left before Update may switch idle clips; CreateModel, PlayRandomAnimation, the
	/// coroutine and Update each reset it.
	/// </summary>
	protected float m_anitimer = 3f;

	public GameObject get_model
	{
		get
		{
			return model;
		}
	}

	/// <summary>
	/// The collider and anchor lookups wait for Start on a later frame, so only the model exists
	/// when this returns.
	/// </summary>
	public static CardSlot Create(Card card, Vector3 pos, Vector3 angle, Transform parent = null)
	{
		GameObject obj = new GameObject();
		obj.transform.position = pos;
		obj.transform.eulerAngles = angle;
		obj.transform.parent = parent;
		CardSlot slot = obj.AddComponent<CardSlot>();
		slot.Init(card);
		return slot;
	}

	public void Init(Card card)
	{
		this.SetCard(card, false);
	}

	void Start()
	{
		this.name = "cardslot";
		BoxCollider collider = this.gameObject.AddComponent<BoxCollider>();
		collider.size = new Vector3(1f, 1f, 1f);
		// The unit box sits one unit up and one unit back from the slot origin.
		collider.center = new Vector3(0f, 1f, -1f);
		// Start runs after Create's Init, so shadow is still null during that first CreateModel
		// call, which then skips showing it.
		posstart = GenericHelper.FindChildByName(this.gameObject, "posstart", true);
		posend = GenericHelper.FindChildByName(this.gameObject, "posend", true);
		poswalk = GenericHelper.FindChildByName(this.gameObject, "poswalk", true);
		shadow = GenericHelper.FindChildByName(this.gameObject, "player_g", true);
		shadow.gameObject.SetActive(false);
	}

	/// <summary>
	/// This overload has no same-card check, so each call rebuilds the model, and the user card's
	/// own Card becomes m_card.
	/// </summary>
	public void SetCard(UserCardData uc, bool forceshowfx=false)
	{
		this.userCard = uc;
		this.m_card = uc.Card;
		if (model != null)
		{
			forceshowfx = true;
			Destroy(model);
		}
		CreateModelEx(forceshowfx);
	}

	// 修改CardSlot 的model
	public void SetCard(Card card, bool forceshowfx=false)
	{
		// Passing the card already shown keeps the current model untouched.
		if (this.m_card == card)
		{
			return;
		}
		this.m_card = card;
		// With userCard cleared, CreateModel uses m_card.model and skips the star effect.
		this.userCard = null;
		if (model != null)
		{
			forceshowfx = true;
			Destroy(model);
		}
		// A null card leaves the slot empty once the old model is gone.
		if (m_card != null)
		{
			CreateModelEx(forceshowfx);
		}
	}

	public void HideModel()
	{
		if (model != null)
		{
			model.gameObject.SetActive(false);
		}
	}

	public void ShowModel()
	{
		if (model != null)
		{
			model.gameObject.SetActive(true);
		}
	}

	public void PlayRandomAnimation()
	{
		if (model == null)
		{
			return;
		}
		if (model.activeSelf == false)
		{
			return;
		}
		Animation anim = model.GetComponent<Animation>();
		// Random.value can be exactly 1, giving 9, which is clamped to 8; 0.5 gives 4, "attack".
		// Weights are attack 3/9, attack_A 3/9, run 2/9, idle 1/9.
		int index = (int)(9f * UnityEngine.Random.value);
		if (index >= 9)
		{
			index = 8;
		}
		string[] anims = new string[]{
			"idle","attack","attack_A","attack_A","attack","run","run","attack","attack_A"
			};
		// The chosen clip's length becomes the coroutine's wait, so idle resumes after one
		// play-through.
		float t = anim[anims[index]].length;
		anim[anims[index]].time = 0f;
		anim.CrossFade(anims[index]);

		// Stopping the pending coroutine keeps an earlier call from cutting the new clip short.
		StopCoroutine("PlayModelDefaultAnimation");
		StartCoroutine("PlayModelDefaultAnimation", t);
		// Ten seconds on the timer hold Update off while the random clip plays.
		this.m_anitimer = 10f;
	}

	IEnumerator PlayModelDefaultAnimation(float ds)
	{
		yield return new WaitForSeconds(ds);
		// Falls back to "idle" when the model has no idle_A clip.
		if (this.m_animation.GetClip("idle_A") == null)
		{
			this.m_animation.CrossFade("idle");
			this.m_anitimer = this.m_animation["idle"].length;
		}
		else
		{
			this.m_animation.CrossFade("idle_A");
			this.m_anitimer = this.m_animation["idle_A"].length;
		}

		yield break;
	}

	void CreateModelEx(bool showfx)
	{
		CreateModel();
	}

	void CreateModel()
	{
		// Unity's overloaded null check is true once the component has been destroyed.
		if (this == null)
		{
			UnityEngine.Debug.LogWarning("CardSlot already destroyed");
			return;
		}

		try
		{
			string modelName = m_card.model;
			if (userCard != null)
			{
				// A user card's model name takes precedence over the card's default model.
				modelName = userCard.GetModel();
			}

			// The model is spawned at the slot's position, turned 180 degrees about y.
			model = BasePlayer.CreateAnimatedModel(modelName, transform.position,new Vector3(0f, 180f, 0f));
			if (model == null)
				return;

			if (userCard != null)
				BasePlayer.ShowStarEffect(model,userCard.upgrade);

			model.transform.parent = transform;
			// Copies the slot's layer onto the model so both render with the same cameras.
			GenericHelper.SetLayer(model,LayerMask.LayerToName(gameObject.layer));
			GameObject run_smoke = GenericHelper.FindChildByName(model, "run_smoke");
			if (run_smoke)
			{
				run_smoke.SetActive(false);
			}
			if (shadow != null)
			{
				shadow.gameObject.SetActive(true);
			}
			m_animation = model.GetComponent<Animation>();
			// The first idle switch comes after three idle loops; a 2 s idle clip gives 6 s. Any
			// exception, such as a missing idle state, is logged and not rethrown.
			m_anitimer = m_animation["idle"].length * 3f;
		}
		catch (Exception e)
		{
			UnityEngine.Debug.LogException(e);
		}
	}

	public void Rotate(float y)
	{
		if (model == null)
		{
			return;
		}
		// Yaws the model by y degrees about its own up axis.
		model.transform.Rotate(new Vector3(0f, y, 0f));
	}

	public void Move(float y)
	{
		if (model == null)
		{
			return;
		}
		// Moves the model y units along its own up axis.
		model.transform.Translate(new Vector3(0f, y, 0f));
	}

	void OnDrawGizmos()
	{
		Gizmos.DrawIcon(transform.position, "x.PNG");
	}

	void Update()
	{
		if (model == null)
		{
			return;
		}
		m_anitimer -= Time.deltaTime;
		// No switching while the main stage is playing, or for models without an idle_A clip.
		if (m_anitimer <= 0 && !StateMainStage.share.IsPlaying && this.m_animation.GetClip("idle_A") != null)
		{
			if (m_animation.IsPlaying("idle_A"))
			{
				m_animation["idle"].time = 0;
				float atemp = m_animation["idle"].length  *3;
				m_animation.CrossFade("idle",0.2f);
				// Idle is held for at least three loops or a random time up to 20 s. A 1.5 s idle
				// clip and a random value of 0.6 give max(4.5, 12) = 12 s.
				m_anitimer = Mathf.Max(atemp,20 * UnityEngine.Random.value);
			}
			else
			{
				m_animation["idle_A"].time = 0;
				float atemp = m_animation["idle_A"].length;
				m_animation.CrossFade("idle_A",0.2f);
				// Ending 0.15 s early starts the next 0.2 s crossfade just before idle_A finishes.
				m_anitimer = atemp - 0.15f;
			}
		}
	}
}
