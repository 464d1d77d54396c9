/*
 * Wraps a user's card-scrap record with a lazily looked-up Card definition and checks whether
 * enough scraps are held to compose that card and whether to flag it.
 */
using Card2pb;
public class UserCardScrapData : UserCardScrap
{
	protected Card card;

	public Card Card
	{
		get
		{
			if (this.card == null)
			{
				this.card = GameInfoDatabase.FindCard(base.card_id);
				if (this.card == null)
				{
					// When the id is missing, an empty Card is cached and an error is logged, so
					// callers get a default card instead of null.
					this.card = new Card();
					Logger.Out(base.GetType(), LogLevel.ERROR, "card id not found: " + base.card_id, null);
				}
			}
			return this.card;
		}
	}

	/// <summary>
	/// These stat getters go through Card, so the card is loaded by them on first use.
	/// </summary>
	public float HitRate
	{
		get
		{
			return this.Card.hit_rate;
		}
	}

	public float Dodge
	{
		get
		{
			return this.Card.dodge;
		}
	}

	public float Crit
	{
		get
		{
			return this.Card.crit;
		}
	}

	public bool CanCompose()
	{
		bool result = false;
		if (this.Card != null)
		{
			result = (base.number >= this.Card.scrap_num);
		}
		return result;
	}

	/// <summary>
	/// No hint is shown when the user already owns a card with this card_id; otherwise a hint is
	/// shown when the scrap count reaches the card's scrap_num.
	/// </summary>
	public bool NeedHint()
	{
		foreach (UserCardData userCardData in GameRuntimeData.GameUserInfo.userCard.Values)
		{
			if (userCardData.card_id == base.card_id)
			{
				return false;
			}
		}
		return this.CanCompose();
	}

	public void CopyFrom(UserCardScrap cs)
	{
		base.id = cs.id;
		base.user_id = cs.user_id;
		base.card_id = cs.card_id;
		base.number = cs.number;
	}

	public UserCardData GetFakeCardData()
	{
		UserCardData result = new UserCardData();
		if (this.Card == null)
		{
			return null;
		}
		result.MakeFakeData(this.Card);
		return result;
	}
}
