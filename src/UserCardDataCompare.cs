/*
 * Orders UserCardData values by a list of CompareType rules, where the first rule giving a nonzero
 * result decides. On the first comparison the list also gets CardIdAsc and UserCardIdAsc appended
 * as final tie-breakers, and they stay in it for later calls.
 */
using System;
using System.Collections.Generic;
public class UserCardDataCompare : IComparer<UserCardData>
{
	private readonly List<CompareType> compareTypeList = new List<CompareType>();

	public UserCardDataCompare(CompareType compareType)
	{
		this.compareTypeList.Add(compareType);
	}

	/// <summary>
	/// Any argument that is not a CompareType is skipped, so passing no rules leaves only the two
	/// tie-breakers.
	/// </summary>
	public UserCardDataCompare(params object[] args)
	{
		foreach (object obj in args)
		{
			if (obj is CompareType)
			{
				this.compareTypeList.Add((CompareType)obj);
			}
		}
	}

	int IComparer<UserCardData>.Compare(UserCardData a, UserCardData b)
	{
		int result = 0;
		// This changes the shared rule list, so sorts running at the same time on one comparer can
		// see it change.
		if (!this.compareTypeList.Contains(CompareType.CardIdAsc))
		{
			this.compareTypeList.Add(CompareType.CardIdAsc);
		}
		if (!this.compareTypeList.Contains(CompareType.UserCardIdAsc))
		{
			this.compareTypeList.Add(CompareType.UserCardIdAsc);
		}
		int count = this.compareTypeList.Count;
		for (int i = 0; i < count; i++)
		{
			CompareType compareType = this.compareTypeList[i];
			result = this.CompareTo(a, b, compareType);
			if (result != 0)
			{
				break;
			}
		}
		return result;
	}

	private int CompareTo(UserCardData a, UserCardData b, CompareType compareType)
	{
		int result = 0;
		// If either entry or its Card is null, the pair counts as equal under every rule.
		if (a == null || b == null || a.Card == null || b.Card == null)
		{
			return result;
		}
		if (compareType == CompareType.LevelDesc)
		{
			result = b.level.CompareTo(a.level);
		}
		else if (compareType == CompareType.Name)
		{
			result = a.Card.name().CompareTo(b.Card.name());
		}
		else if (compareType == CompareType.Position)
		{
			// An unset position of 0 is treated as 99, so it sorts after set slots; for positions
			// 0 and 3 the values compared are 99 and 3, and the 3 comes first.
			int aPosition = (a.position == 0) ? 99 : a.position;
			int bPosition = (b.position == 0) ? 99 : b.position;
			result = aPosition.CompareTo(bPosition);
		}
		else if (compareType == CompareType.StarSign)
		{
			result = a.Card.star_sign.CompareTo(b.Card.star_sign);
		}
		else if (compareType == CompareType.GradeDesc)
		{
			result = b.Card.grade.CompareTo(a.Card.grade);
		}
		else if (compareType == CompareType.GradeAsc)
		{
			result = a.Card.grade.CompareTo(b.Card.grade);
		}
		else if (compareType == CompareType.CardIdAsc)
		{
			result = a.card_id.CompareTo(b.card_id);
		}
		else if (compareType == CompareType.UserCardIdAsc)
		{
			result = a.id.CompareTo(b.id);
		}
		return result;
	}
}
