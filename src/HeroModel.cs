using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A hero's 3D model shown on a screen (hero screen, team, transfer, PvP preview): loads the
/// card's model under this object, lets it turn by dragging and can hand it to another slot.
/// </summary>
public class HeroModel : MonoBehaviour
{
	// the model loaded at run time (no prefab binds it)
	[NonSerialized] public GameObject model;
	[NonSerialized] public Animation m_animation;
	public int userCardId;

	private UserCardData mUserCardData;
	private string mModelName;

	// The hero each loaded model shows, so that a slot taking over another's model takes its hero too.
	private static readonly Dictionary<GameObject, UserCardData> sHeroes = new Dictionary<GameObject, UserCardData>();

	public UserCardData UserCardData
	{
		get { return mUserCardData; }
	}

	/// <summary>
	/// Shows the current hero (GameRuntimeData.currentUserCardData); with useCurrent false, only
	/// sets up the empty slot.
	/// </summary>
	public void Init(bool useCurrent)
	{
		if (useCurrent && GameRuntimeData.currentUserCardData != null)
		{
			Init(GameRuntimeData.currentUserCardData, 1);
		}
	}

	/// <summary>
	/// Shows a hero; index is the place on the screen (2 and up face the other way).
	/// </summary>
	public void Init(UserCardData ucd, int index)
	{
		mUserCardData = ucd;
		userCardId = ucd != null ? ucd.id : 0;
		Load(ucd != null ? ucd.GetModel() : null, index);
	}

	public void Init(Card2pb.Card card, int index)
	{
		mUserCardData = null;
		userCardId = 0;
		Load(card != null ? card.model : null, index);
	}

	/// <summary>
	/// A hero in a team slot; onLoaded runs once its model is there.
	/// </summary>
	public void InitTeam(UserCardData ucd, int index, Action onLoaded = null)
	{
		Init(ucd, index);
		// The team screen picks a slot's model by a ray on the targetplayer layer, at a box about two
		// units tall from its feet, as the game's other model screens give theirs.
		if (model != null)
		{
			GenericHelper.SetLayer(model, "targetplayer");
			BoxCollider box = model.AddComponent<BoxCollider>();
			box.size = new Vector3(1, 2, 1);
			box.center = new Vector3(0, 1, 0);
		}
		if (onLoaded != null)
		{
			onLoaded();
		}
	}

	private void Load(string modelName, int index)
	{
		DestroyModel();
		mModelName = modelName;
		if (string.IsNullOrEmpty(modelName))
		{
			return;
		}
		GameObject prefab = ResManager.LoadCardModel(modelName, null);
		if (prefab == null)
		{
			return;
		}
		GameObject go = Instantiate(prefab);
		go.name = modelName;
		go.transform.SetParent(transform);
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.Euler(0f, index >= 2 ? 180f : 0f, 0f);
		SetModel(go);
		sHeroes[go] = mUserCardData;
	}

	private void SetModel(GameObject go)
	{
		model = go;
		m_animation = go != null ? go.GetComponent<Animation>() : null;
	}

	public GameObject GetModel()
	{
		return model;
	}

	/// <summary>
	/// Takes over another slot's model instance and its hero (see ClearModel on that slot).
	/// </summary>
	public void ChangeMode(GameObject other)
	{
		SetModel(other);
		UserCardData ucd = null;
		if (other != null && sHeroes.TryGetValue(other, out ucd))
		{
			mUserCardData = ucd;
			userCardId = ucd != null ? ucd.id : 0;
		}
		if (other != null)
		{
			other.transform.SetParent(transform);
			other.transform.localPosition = Vector3.zero;
		}
	}

	/// <summary>
	/// Lets go of the model without destroying it (another slot has it now).
	/// </summary>
	public void ClearModel()
	{
		model = null;
		m_animation = null;
		mUserCardData = null;
		userCardId = 0;
	}

	public void DestroyModel()
	{
		if (model != null)
		{
			sHeroes.Remove(model);
			Destroy(model);
		}
		model = null;
		m_animation = null;
	}

	/// <summary>
	/// Removes the model and this component.
	/// </summary>
	public void Destroy()
	{
		DestroyModel();
		Destroy(this);
	}

	public bool IsDone()
	{
		return model != null;
	}

	public void ShowModel()
	{
		if (model != null)
		{
			model.SetActive(true);
		}
	}

	public void HideModel()
	{
		if (model != null)
		{
			model.SetActive(false);
		}
	}

	/// <summary>
	/// Loads the model again when the hero's look changed (or always with force).
	/// </summary>
	public void UpdateModel(bool force)
	{
		UserCardData ucd = mUserCardData ?? GameRuntimeData.currentUserCardData;
		if (ucd == null)
		{
			return;
		}
		if (force || ucd.GetModel() != mModelName)
		{
			Init(ucd, 1);
		}
	}

	/// <summary>
	/// Keeps the idle animation playing.
	/// </summary>
	public void OnUpdate()
	{
		if (m_animation != null && !m_animation.isPlaying && m_animation.clip != null)
		{
			m_animation.Play();
		}
	}

	/// <summary>
	/// Turns the model about its upright axis with a horizontal drag.
	/// </summary>
	public void RotateByDragDelta(Vector2 delta)
	{
		if (model != null)
		{
			model.transform.Rotate(new Vector3(0f, -delta.x * 0.5f, 0f), Space.World);
		}
	}
}
