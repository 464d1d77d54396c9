// Stand-in for the game server's shops, summons and payment endpoints. Shops sell rows of the shop
// table (base.json "shop", by refresh type) into the player's shop lists, and the bulk-buy box
// the buy table's items (base.json "buyItem"); summons draw heroes, equipment or items. Payment:
// orders are made, but no payment ever arrives (there is no store), so verifying stays pending and
// nothing is bought with real money.
using System;
using System.Collections.Generic;
using System.Reflection;
using Card2pb;

public static partial class Api
{
	/// <summary>
	/// A shop by its refresh type: the UserInfo list holding its goods, the counter of the day's
	/// refreshes, and what it is paid with (shop refresh spendtype codes: 1 gold, 2 gems, 4
	/// stardust, 5 trial coins, 6 medals, 9 guild contribution, 11 mine stones, 12 crystals).
	/// </summary>
	class ShopKind
	{
		public string List, Count;
		public int Pay;
	}

	static readonly Dictionary<int, ShopKind> Shops = new Dictionary<int, ShopKind>
	{
		{ 4, new ShopKind { List = "mysteryshop", Count = "refreshmynortime", Pay = 1 } },
		{ 3, new ShopKind { List = "pvpshop", Count = "pvpshoprefreshtime", Pay = 4 } },
		{ 6, new ShopKind { List = "challengeshop", Count = "refreshchallengetime", Pay = 5 } },
		{ 7, new ShopKind { List = "grabchestshop", Count = "refreshgrabchesttime", Pay = 6 } },
		{ 9, new ShopKind { List = "sociatyshop", Count = "refreshsociatytime", Pay = 9 } },
		{ 10, new ShopKind { List = "balloonshop", Count = "refreshballoontime", Pay = 12 } },
		{ 16, new ShopKind { List = "mineshop", Count = "refreshminetime", Pay = 11 } },
	};

	const int DrawHero = 1, DrawEquip = 2, DrawItems = 3;

	static void RegisterShop()
	{
		On("Shop/getShop", c =>
		{
			Player p = c.P;
			int type = c.Req<GetShopRequest>().type;
			if (ShopList(p, type).Count == 0)
				FillShop(p, type);
			return new PublicResponse { status = true };
		});
		On("Shop/refreshShopNew", c =>
		{
			Player p = c.P;
			int type = c.Req<RefreshShopNewRequest>().type;
			ShopKind kind = Kind(type);
			FieldInfo count = typeof(Card2pb.UserInfo).GetField(kind.Count);
			int used = (int)count.GetValue(p.U);
			if (used >= p.Vip().refresh_shop)
				return new PublicResponse();
			ShopRefresh price = Tables.Base.shopRefresh.Find(r => r.type == type && r.time == used)
				?? Tables.Base.shopRefresh.FindLast(r => r.type == type);
			if (price != null)
				Spend(p, price.spendtype, price.spendnumber);
			count.SetValue(p.U, used + 1);
			FillShop(p, type);
			return new PublicResponse { status = true };
		});
		On("Shop/buy", c =>
		{
			Player p = c.P;
			ShopBuyRequest q = c.Req<ShopBuyRequest>();
			ShopBaseItem slot = ShopList(p, q.type).Find(s => s.id == q.id && s.is_shop == 0);
			Shop row = Tables.Base.shop.Find(s => s.id == q.id);
			if (slot == null || row == null)
				return new PublicResponse();
			Spend(p, Kind(q.type).Pay, row.price);
			p.Give((RewardType)row.goodstype, (int)row.itemid, row.num);
			slot.is_shop = 1;
			return new PublicResponse { status = true };
		});
		On("Shop/balloonBuy", c =>
		{
			Player p = c.P;
			ShopBuyRequest q = c.Req<ShopBuyRequest>();
			List<ShopBaseItem> list = ShopList(p, 10);
			if (q.id < 0 || q.id >= list.Count || list[q.id].is_shop != 0)
				return new PublicResponse();
			Shop row = Tables.Base.shop.Find(s => s.id == list[q.id].id);
			Spend(p, 12, row.price);
			p.Give((RewardType)row.goodstype, (int)row.itemid, row.num);
			list[q.id].is_shop = 1;
			return new PublicResponse { status = true };
		});
		// the bulk-buy box (CBuyItemBox): the amount at the buy table's price (GameInfoDatabase.FindBuyItem:
		// the row of that amount, else the first row's price a piece); an item without a row is not sold
		On("Item/buyItem", c =>
		{
			Player p = c.P;
			BuyItemRequest q = c.Req<BuyItemRequest>();
			BuyItem price = q.num > 0 ? GameInfoDatabase.FindBuyItem(q.item_id, q.num) : null;
			if (price == null || Tables.Base.item.Find(x => x.id == q.item_id) == null)
				throw new Refuse("not for sale");
			Spend(p, price.cost_type, price.cost_num);
			p.AddItem(q.item_id, q.num);
			return new PublicResponse { status = true };
		});

		// summons: 1 heroes for gems, 2 equipment for gold, 3 items for gold; one free draw each
		// a day, every summon of ten is sure to hold a hero
		On("Card/getDrawList", c => DrawLists());
		// the new-call board anew: gems (the mine's board: origin stones), the config's refresh prices
		On("Card/drawRefresh", c =>
		{
			Player p = c.P;
			List<DrawRefresh> prices = Tables.Config.baseConfig.drawRefresh;
			if (c.Req<getDrawListRequest>().type == (int)call_type.kuangjing)
				p.UseItems(GameInfoDatabase.OriginStoneID, prices.Count > 3 ? prices[3].price : 0);
			else
				p.Pay(0, prices.Count > 2 ? prices[2].price : 0);
			return DrawLists();
		});
		On("Card/getDrawLineup", c =>
		{
			int id = c.Req<getDrawLineupRequest>().id;
			var r = new getDrawLineupResponse();
			foreach (RandRewardDetail d in DrawPool(id))
				r.DrawLineup.Add(new DrawLineup { type = d.type, id = d.object_id, rate = 1f / Math.Max(1, DrawPool(id).Count) });
			return r;
		});
		On("Card/draw", c =>
		{
			Player p = c.P;
			DrawCardRequest q = c.Req<DrawCardRequest>();
			int count = q.count >= 10 ? 10 : 1;
			DrawList list = DrawLists().DrawList.Find(l => l.drop_id == q.id) ?? DrawLists().DrawList[0];
			if (q.free && count == 1 && FreeDraw(p, list.drop_id))
				SetFreeDraw(p, list.drop_id);
			else
				Spend(p, list.price_type == 1 ? 1 : 2, count == 1 ? list.sale_one : list.sale_ten);
			p.Progress(4, count);
			return new DrawCardResponse { reward = Draw(p, list.drop_id, count) };
		});
		On("Card/newDraw", c =>
		{
			Player p = c.P;
			SuperDrawCardRequest q = c.Req<SuperDrawCardRequest>();
			int count = Math.Max(1, Math.Min(10, q.count));
			if (!q.free)
				p.Pay(0, count == 1 ? 100 : 900);
			var r = new SuperDrawCardResponse { status = true };
			for (int i = 0; i < count; i++)
			{
				r.reward.Add(Draw(p, DrawHero, 1));
				r.position.Add(i);
			}
			return r;
		});
		On("ChallengeMatch/drawPvpCard", c =>
		{
			Player p = c.P;
			Spend(p, 6, 100);
			List<int> pool = Tables.Data.draw_pool;
			var r = new PvpRandRewardResponse { status = pool.Count > 0 };
			if (pool.Count > 0)
				r.pvp_rand_card.Add(Plain<UserCard>(p.AddCard(pool[World.Rng.Next(pool.Count)])));
			return r;
		});

		// payment: an order is made for one of the player's products, but no store ever pays it;
		// verify answers pending (1) for an unpaid order made here, not-exist (1001) for any other.
		// Only a test's own call (MarkPaid) pays one: verify then gives its gems once (0), and
		// answers processed (1002) after that.
		On("Pay/createOrder", c =>
		{
			Player p = c.P;
			CreateOrderRequest q = c.Req<CreateOrderRequest>();
			if (!p.D.userProduct.ContainsKey(q.product_id))
				return new CreateOrderResponse();
			string order = p.U.id + "-" + q.product_id + "-" + p.NewId();
			p.Orders.Add(order);
			return new CreateOrderResponse { status = true, order = order, time = (int)World.Now, callbackurl = string.Empty, sign = string.Empty };
		});
		On("Pay/verify", c =>
		{
			Player p = c.PlayerIfAny;
			string order = c.Req<VerifyPayRequest>().order ?? string.Empty;
			if (p == null || !p.Orders.Contains(order))
				return new VerifyPayResponse { status = 1001 };
			if (!p.Paid.Contains(order))
				return new VerifyPayResponse { status = 1 };
			if (p.Delivered.Contains(order))
				return new VerifyPayResponse { status = 1002 };
			p.Delivered.Add(order);
			UserProduct product = p.D.userProduct[int.Parse(order.Split('-')[1])];
			int gem = product.number + product.present_number;
			p.U.gem += gem;
			p.U.charged_gem += product.number;
			p.U.recharge_num += product.number;
			foreach (Vip v in Tables.Base.vip)
				if (v.recharge <= p.U.recharge_num && v.vip > p.U.vip)
					p.U.vip = v.vip;
			return new VerifyPayResponse { status = 0, gem = gem };
		});
		On("Pay/cancel", c =>
		{
			string order = c.Req<CancelPayRequest>().order ?? string.Empty;
			if (!c.P.Paid.Contains(order))
				c.P.Orders.Remove(order);
			return new CancelPayResponse();
		});
		On("Store/Store", c => new PublicResponse());
	}

	/// <summary>
	/// The store's word that an order was paid; for tests only (no request reaches it).
	/// </summary>
	public static void MarkPaid(Player p, string order)
	{
		if (p.Orders.Contains(order))
			p.Paid.Add(order);
	}

	static ShopKind Kind(int type)
	{
		ShopKind kind;
		if (!Shops.TryGetValue(type, out kind))
			throw new Refuse("no such shop");
		return kind;
	}

	static List<ShopBaseItem> ShopList(Player p, int type)
	{
		FieldInfo f = typeof(Card2pb.UserInfo).GetField(Kind(type).List);
		var list = (List<ShopBaseItem>)f.GetValue(p.U);
		if (list == null)
			f.SetValue(p.U, list = new List<ShopBaseItem>());
		return list;
	}

	/// <summary>
	/// New goods: for each position of the shop table one of its rows.
	/// </summary>
	static void FillShop(Player p, int type)
	{
		List<ShopBaseItem> list = ShopList(p, type);
		list.Clear();
		var positions = new SortedDictionary<int, List<Shop>>();
		foreach (Shop s in Tables.Base.shop)
			if (s.type == type)
			{
				if (!positions.ContainsKey(s.position))
					positions[s.position] = new List<Shop>();
				positions[s.position].Add(s);
			}
		foreach (List<Shop> rows in positions.Values)
			list.Add(new ShopBaseItem { id = rows[World.Rng.Next(rows.Count)].id, is_shop = 0 });
	}

	/// <summary>
	/// Pays an amount in one of the currencies of the shop refresh codes.
	/// </summary>
	static void Spend(Player p, int kind, int amount)
	{
		if (amount <= 0)
			return;
		Func<int> have;
		Action<int> take;
		switch (kind)
		{
			case 1: p.Pay(amount, 0); return;
			case 2: p.Pay(0, amount); return;
			case 4: have = () => p.U.stardust; take = n => p.U.stardust -= n; break;
			case 5: have = () => p.U.challenge_coin; take = n => p.U.challenge_coin -= n; break;
			case 6:
			case 8: have = () => p.U.medal; take = n => p.U.medal -= n; break;
			case 9: have = () => (int)p.U.sociaty_construct; take = n => p.U.sociaty_construct -= n; break;
			case 11: p.UseItems(GameInfoDatabase.OriginStoneID, amount); return;
			case 12: have = () => p.U.crystal; take = n => p.U.crystal -= n; break;
			default: throw new Refuse("cannot pay with that");
		}
		if (have() < amount)
			throw new Refuse("not enough to pay");
		take(amount);
	}

	static getDrawListResponse DrawLists()
	{
		var r = new getDrawListResponse();
		r.DrawList.Add(new DrawList { drop_id = DrawHero, drop_type = 1, title = "Hero Summon", icon = "hero", price_type = 2, sale_one = 100, sale_ten = 900, stepup_count = 10, visible_one = true, visible_ten = true, remain_count_one = -1, remain_count_ten = -1 });
		r.DrawList.Add(new DrawList { drop_id = DrawEquip, drop_type = 1, title = "Forge Summon", icon = "equip", price_type = 1, sale_one = 10000, sale_ten = 90000, stepup_count = 10, visible_one = true, visible_ten = true, remain_count_one = -1, remain_count_ten = -1 });
		r.DrawList.Add(new DrawList { drop_id = DrawItems, drop_type = 2, title = "Supply Summon", icon = "gold", price_type = 1, sale_one = 5000, sale_ten = 45000, stepup_count = 10, visible_one = true, visible_ten = true, remain_count_one = -1, remain_count_ten = -1 });
		// no summon has a time limit: its end is past the client's no-limit year (DrawCardTabBase)
		foreach (DrawList list in r.DrawList)
			list.end_time = new DateTimeOffset(2200, 1, 1, 0, 0, 0, TimeSpan.Zero).ToUnixTimeSeconds();
		// each summon's tab shows the draw pool's heroes: the client builds a hero tab for every draw
		// type (StateDrawCard), and each draw's own goods are listed in its line-up (Card/getDrawLineup)
		foreach (DrawList list in r.DrawList)
			foreach (int cardId in Tables.Data.draw_pool)
				list.pickup_objects.Add(new PickupObjects { id = cardId, type = (int)RewardType.Card });
		return r;
	}

	/// <summary>
	/// What a summon can give: heroes of the draw pool (or their shards), equipment of the first
	/// two colours, or useful items.
	/// </summary>
	static List<RandRewardDetail> DrawPool(int dropId)
	{
		var pool = new List<RandRewardDetail>();
		if (dropId == DrawHero)
		{
			foreach (int cardId in Tables.Data.draw_pool)
			{
				pool.Add(new RandRewardDetail { type = (int)RewardType.Card, object_id = cardId, object_num = 1 });
				pool.Add(new RandRewardDetail { type = (int)RewardType.CardPart, object_id = cardId, object_num = 5 });
			}
		}
		else if (dropId == DrawEquip)
		{
			foreach (Equip e in Tables.Equip.equip)
				if (e.color <= 2)
					pool.Add(new RandRewardDetail { type = (int)RewardType.Equip, object_id = e.id, object_num = 1 });
		}
		else
		{
			foreach (Item i in Tables.Base.item)
				if (i.type == 3 || i.type == 9 || i.type == 11 || i.type == 13)
					pool.Add(new RandRewardDetail { type = (int)RewardType.Item, object_id = i.id, object_num = i.type == 11 ? 5 : 1 });
		}
		return pool;
	}

	static RandReward Draw(Player p, int dropId, int count)
	{
		List<RandRewardDetail> pool = DrawPool(dropId);
		var got = new List<RandRewardDetail>();
		for (int i = 0; i < count && pool.Count > 0; i++)
		{
			RandRewardDetail d = pool[World.Rng.Next(pool.Count)];
			if (dropId == DrawHero && count == 10 && i == count - 1 && !got.Exists(g => g.type == (int)RewardType.Card))
				d = pool.Find(x => x.type == (int)RewardType.Card) ?? d;
			got.Add(new RandRewardDetail { type = d.type, object_id = d.object_id, object_num = d.object_num });
		}
		p.Give(got);
		return RewardUtils.Convert(got);
	}

	static bool FreeDraw(Player p, int dropId)
	{
		Player.FreeDrawTimes t = p.FreeDraws(dropId);
		return t.Left > 0 && t.ReadyAt <= World.Now;
	}

	static void SetFreeDraw(Player p, int dropId)
	{
		Player.FreeDrawTimes t = p.FreeDraws(dropId);
		t.Left--;
		t.ReadyAt = World.Now + (dropId == DrawHero ? 86400 : 600);
		p.ShowFreeDraws();
	}
}
