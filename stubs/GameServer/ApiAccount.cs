// Stand-in for the game server's account endpoints (built on the config's ServerUrl): version
// check, register, login, area selection, data migration, and the new player's naming and lead
// hero.
using System;
using System.Collections.Generic;
using Card2pb;

public static partial class Api
{
	static void RegisterAccount()
	{
		On("Account/beforeLogin", c =>
		{
			var r = new SystemResponse();
			r.client_version = Tables.Data.client_version;
			r.download_url = string.Empty;
			r.error_message = string.Empty;
			r.data_package_url = World.Url + "pkg/";
			r.packet_version = Tables.PackageVersion;
			r.packet_size = Tables.IndexSize;
			r.gbase_version = Tables.Versions["base"];
			r.story_version = Tables.Versions["story"];
			r.reward_version = Tables.Versions["reward"];
			r.config_version = Tables.Versions["config"];
			r.sign_version = Tables.Versions["sign"];
			r.equip_version = Tables.Versions["equip"];
			return r;
		});

		On("Account/register", c =>
		{
			RegisterRequest q = c.Req<RegisterRequest>();
			var r = new RegisterResponse();
			if (string.IsNullOrEmpty(q.name) || string.IsNullOrEmpty(q.password))
				return r;
			Account a = World.ByName(q.name);
			if (a == null)
				a = World.Create(q.name, q.password);
			else if (a.Password != q.password)
				return r;
			a.Session = World.NewSession();
			a.Current = null;
			r.status = true;
			r.uid = (int)a.Uid;
			r.session = a.Session;
			return r;
		});

		On("Account/login", c =>
		{
			LoginRequest q = c.Req<LoginRequest>();
			var r = new LoginResponse();
			Account a = string.IsNullOrEmpty(q.name) ? ChannelAccount(q) : World.ByName(q.name);
			if (a == null || !string.IsNullOrEmpty(q.name) && a.Password != q.password)
				return r;
			a.Session = World.NewSession();
			a.Current = null;
			r.status = true;
			r.uid = (int)a.Uid;
			r.session = a.Session;
			r.area_info = World.Areas();
			// every area where the account has a player, the last entered first (the server list's "My servers")
			var areas = new List<int>(a.Players.Keys);
			areas.Sort((x, y) => (y == a.LastArea).CompareTo(x == a.LastArea));
			r.last_login_area = string.Join(",", areas);
			r.notice = new Notice { title = "Welcome", content = Tables.Data.notice };
			r.platform_id = a.Uid.ToString();
			r.access_token = a.Session;
			r.is_bind = a.Bound;
			return r;
		});

		On("Account/selectArea", c =>
		{
			SelectAreaRequest q = c.Req<SelectAreaRequest>();
			Account a = World.BySession(q.session) ?? World.BySession(c.Session);
			if (a == null)
				throw new Refuse("relogin");
			int area = World.Areas().Exists(x => x.id == q.area) ? q.area : 1;
			Player p;
			if (!a.Players.TryGetValue(area, out p))
				a.Players[area] = p = new Player(a, area);
			a.Current = p;
			a.LastArea = area;
			// brought up to date, as every request of the player's is (Api.Handle): the first of a new
			// day resets it, and the day's countdown the client reads (daojishi) is the new day's, not
			// run out (its refresh, sent before this answer's callback, would log the client out)
			p.Tick();
			// a member's data carries the guild's war of the day, once it is paired, as the war's answers
			// give it, else no war (not the last one's): the hall's leave and dismissal checks read it
			Guild guild = Guilds.Find(g => g.Info.id == p.U.sociaty_id);
			if (guild != null)
				ShowWar(p, false);
			p.ResendAll();
			var r = new SelectAreaResponse();
			r.random_nickname = RandomName();
			return r;
		});

		// the new player names himself (checkName), then picks the lead hero (selectLeadRole)
		On("Player/checkName", c => new PublicIntResponse { status = NameCode(c.Req<replaceNameRequest>().Name, c.P) });
		On("Player/replaceName", c =>
		{
			Player p = c.P;
			string name = (c.Req<replaceNameRequest>().Name ?? string.Empty).Trim();
			int code = NameCode(name, p);
			if (code == 1)
			{
				p.UseItemsOrGem(GameInfoDatabase.ChangeNameCardID, 1, p.U.farm_land);
				p.U.nickname = name;
			}
			return new PublicIntResponse { status = code };
		});
		On("Player/selectLeadRole", c =>
		{
			Player p = c.P;
			SelectLeadRoleRequest q = c.Req<SelectLeadRoleRequest>();
			string name = (q.name ?? string.Empty).Trim();
			if (!string.IsNullOrEmpty(p.U.nickname) || NameCode(name, p) != 1 || Tables.Base.card.Find(x => x.id == q.card_id) == null)
				return new PublicResponse();
			p.U.nickname = name;
			p.U.spirit_type = q.card_id == 2003 ? -1 : 1;
			UserCardData lead = p.AddCard(q.card_id);
			p.U.head = lead.Card.image;
			// a cell of the team grid each: the lead in the middle, the others beside him
			int[] sites = { 5, 4, 6, 2, 8 };
			p.U.storyline.Add(new Lineup { id = lead.id, position = 1, site = sites[0] });
			int position = 2;
			foreach (int cardId in Tables.Data.start.cards)
			{
				UserCardData card = p.AddCard(cardId);
				if (position <= sites.Length)
					p.U.storyline.Add(new Lineup { id = card.id, position = position, site = sites[position - 1] });
				position++;
			}
			foreach (int equipId in Tables.Data.start.equips)
				p.AddEquip(equipId);
			return new PublicResponse { status = true };
		});

		// data migration: the old device issues an id and sets a password; the new one takes over.
		// The screen issues from the title too, after a register only (no area chosen): the session's account.
		On("Account/issueMigration", c =>
		{
			Account a = SessionAccount(c);
			// the client takes an id of 13 characters exactly (WidgetStateMigrationData)
			if (a.MigrationId == null)
				a.MigrationId = (a.Uid * 7919 % 1000000007).ToString("D13");
			return new IssueMigrationResponse { migration_id = a.MigrationId };
		});
		On("Account/registMigration", c =>
		{
			RegistMigrationRequest q = c.Req<RegistMigrationRequest>();
			Account a = SessionAccount(c);
			if (string.IsNullOrEmpty(q.migration_pw))
				return new RegistMigrationResponse { error_code = 11 };
			if (q.migration_id != a.MigrationId)
				return new RegistMigrationResponse { error_code = 12 };
			a.MigrationPassword = q.migration_pw;
			return new RegistMigrationResponse();
		});
		On("Account/executeMigration", c =>
		{
			ExecuteMigrationRequest q = c.Req<ExecuteMigrationRequest>();
			if (string.IsNullOrEmpty(q.migration_id) || string.IsNullOrEmpty(q.migration_pw))
				return new ExecuteMigrationResponse { error_code = 12 };
			Account a = World.Accounts.Find(x => x.MigrationId == q.migration_id && x.MigrationPassword == q.migration_pw);
			if (a == null)
				return new ExecuteMigrationResponse { error_code = 13 };
			a.MigrationPassword = null;
			return new ExecuteMigrationResponse { name = a.Name, pw = a.Password };
		});
	}

	static Account SessionAccount(Ctx c)
	{
		Account a = World.BySession(c.Session);
		if (a == null)
			throw new Refuse("relogin");
		return a;
	}

	/// <summary>
	/// The rename codes: 1 free, 2 taken, 4 a word not allowed, 5 empty or too long.
	/// </summary>
	static int NameCode(string name, Player self)
	{
		name = (name ?? string.Empty).Trim();
		if (name.Length == 0 || name.Length > 12)
			return 5;
		foreach (string bad in Tables.BadWords.words)
			if (!string.IsNullOrEmpty(bad) && name.IndexOf(bad, StringComparison.OrdinalIgnoreCase) >= 0)
				return 4;
		foreach (Player p in World.PlayersOf(self.Area))
			if (p != self && p.U.nickname == name)
				return 2;
		return 1;
	}

	static string RandomName()
	{
		string[] names = Tables.Data.random_names.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string name = names.Length > 0 ? names[World.Rng.Next(names.Length)] : "Hero";
		return name + World.Rng.Next(100, 1000);
	}
}
