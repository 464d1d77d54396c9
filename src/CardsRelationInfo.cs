/*
 * Groups a card's relation records by relation name into RelationInfo objects, each collecting
 * every record that shares that name. GetRelationInfos builds a list sorted by GetId on its first
 * call and caches it, so every AddRelation call must come before it. Check reports a card with
 * more than three named relations and then checks each group.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Card2pb;
public class CardsRelationInfo
{
	private int cardId;

	public Dictionary<string, RelationInfo> RelationInfos;

	public CardsRelationInfo(int cardId)
	{
		this.cardId = cardId;
		this.RelationInfos = new Dictionary<string, RelationInfo>();
	}

	private List<RelationInfo> relationInfos;

	public List<RelationInfo> GetRelationInfos()
	{
		if (this.relationInfos == null)
		{
			this.relationInfos = new List<RelationInfo>();
			using (Dictionary<string, RelationInfo>.ValueCollection.Enumerator enumerator = this.RelationInfos.Values.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					RelationInfo current = enumerator.Current;
					this.relationInfos.Add(current);
				}
			}
			this.relationInfos.Sort((RelationInfo x, RelationInfo y) => x.GetId().CompareTo(y.GetId()));
		}
		return this.relationInfos;
	}

	public void AddRelation(Card2pb.Relation relation)
	{
		RelationInfo relationInfo = null;
		string text = relation.name;
		// The first record with a given name creates its RelationInfo; later records with that
		// name are added to it.
		if (!this.RelationInfos.TryGetValue(text, out relationInfo))
		{
			relationInfo = new RelationInfo(text);
			this.RelationInfos[text] = relationInfo;
		}
		relationInfo.AddRelation(relation);
	}

	public void Check()
	{
		if (this.RelationInfos.Count > 3)
		{
			Debug.LogError(string.Format("card (id = {0})'s relations is more than 3", this.cardId));
		}
		using (Dictionary<string, RelationInfo>.ValueCollection.Enumerator enumerator = this.RelationInfos.Values.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				RelationInfo current = enumerator.Current;
				current.Check();
			}
		}
	}
}
