/*
 * Computes a card's five base stats for a given upgrade and level from a CardGrow row; each stat
 * is its basic value plus its growth times the level. Set always takes the new level but reloads
 * the row only when the upgrade changes. A missing row is logged and replaced with a default
 * CardGrow, so the getters still have an object to read.
 */
using System.Linq;
using UnityEngine;

public class GrewCard
{
	private long mCardId;

	private Card2pb.CardGrow mCardGrow;

	private int mLevel;

	private int mUpgrade;

	public int life
	{
		get
		{
			return this.GetProperty(this.mCardGrow.basic_life, this.mCardGrow.grow_life);
		}
	}

	public int magic_atk
	{
		get
		{
			return this.GetProperty(this.mCardGrow.basic_magic_atk, this.mCardGrow.grow_magic_atk);
		}
	}

	public int magic_def
	{
		get
		{
			return this.GetProperty(this.mCardGrow.basic_magic_def, this.mCardGrow.grow_magic_def);
		}
	}

	public int physical_atk
	{
		get
		{
			return this.GetProperty(this.mCardGrow.basic_physical_atk, this.mCardGrow.grow_physical_atk);
		}
	}

	public int physical_def
	{
		get
		{
			return this.GetProperty(this.mCardGrow.basic_physical_def, this.mCardGrow.grow_physical_def);
		}
	}

	public GrewCard(long cardId, int upgrade, int level)
	{
		this.mCardId = cardId;
		this.mCardGrow = GameInfoDatabase.FindCardGrow(cardId, upgrade);
		if (this.mCardGrow == null)
		{
			Debug.LogError(string.Concat(new object[]
			{
				"not found CardGrow, card_id: ",
				cardId,
				", upgrade: ",
				upgrade
			}));
			this.mCardGrow = new Card2pb.CardGrow();
		}
		this.mUpgrade = upgrade;
		this.mLevel = level;
	}

	public void Set(int upgrade, int level)
	{
		this.mLevel = level;
		if (upgrade == this.mUpgrade)
		{
			return;
		}
		this.mUpgrade = upgrade;
		this.mCardGrow = GameInfoDatabase.FindCardGrow(this.mCardId, upgrade);
		if (this.mCardGrow == null)
		{
			Debug.LogError(string.Concat(new object[]
			{
				"not found CardGrow, card_id: ",
				this.mCardId,
				", upgrade: ",
				upgrade
			}));
			this.mCardGrow = new Card2pb.CardGrow();
		}
	}

	/// <summary>
	/// With basic 100, grow 12.5 and level 3, the sum is 137.5, and the int cast truncates it to
	/// 137.
	/// </summary>
	private int GetProperty(float basic, float grow)
	{
		float num = basic + grow * this.mLevel;
		return (int)num;
	}
}
