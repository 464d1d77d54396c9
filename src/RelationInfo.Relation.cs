using System.Collections.Generic;
using Card2pb;
using UnityEngine;

/// <summary>
/// One relation (bond) of heroes: its rows in the relation table, one a level (1 to 5), sharing
/// name and members. Its level is the highest whose row the player has activated. (In
/// RelationInfo.Relation.cs: relationinfo.cs, the widget binding, takes the plain name on case-blind
/// file systems.)
/// </summary>
public class RelationInfo
{
	private readonly string mName;
	private readonly List<Relation> mRelations = new List<Relation>();

	public RelationInfo(string name)
	{
		mName = name;
	}

	public void AddRelation(Relation relation)
	{
		mRelations.Add(relation);
		mRelations.Sort((x, y) => x.id.CompareTo(y.id));
	}

	/// <summary>
	/// The rows by level.
	/// </summary>
	public Relation[] Relations
	{
		get { return mRelations.ToArray(); }
	}

	/// <summary>
	/// Logs a relation that does not have its five levels.
	/// </summary>
	public void Check()
	{
		if (mRelations.Count != 5)
		{
			Debug.LogError(string.Format("relation {0} has {1} levels, not 5", mName, mRelations.Count));
		}
	}

	public int GetId()
	{
		return mRelations.Count > 0 ? mRelations[0].id : 0;
	}

	public string GetName()
	{
		return mRelations.Count > 0 ? mRelations[0].name() : mName;
	}

	/// <summary>
	/// The member card of a place (0 to 3); 0 when the place is empty.
	/// </summary>
	public int GetCardId(int index)
	{
		if (mRelations.Count == 0)
		{
			return 0;
		}
		Relation r = mRelations[0];
		switch (index)
		{
			case 0: return r.condition1;
			case 1: return r.condition2;
			case 2: return r.condition3;
			case 3: return r.condition4;
		}
		return 0;
	}

	/// <summary>
	/// The relation's level (1 to 5): the highest row among the player's active relations; 0 when
	/// none is active.
	/// </summary>
	public int GetColor()
	{
		if (GameRuntimeData.userinfo == null || GameRuntimeData.userinfo.relation_id == null)
		{
			return 0;
		}
		for (int i = mRelations.Count - 1; i >= 0; i--)
		{
			if (GameRuntimeData.userinfo.relation_id.Contains(mRelations[i].id))
			{
				return i + 1;
			}
		}
		return 0;
	}

	/// <summary>
	/// What the relation does at a level.
	/// </summary>
	public string GetDesc(int color)
	{
		if (color < 1 || color > mRelations.Count)
		{
			return string.Empty;
		}
		return mRelations[color - 1].desc();
	}
}
