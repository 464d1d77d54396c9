using Xunit;
using static GameHarness;
public class ZzHeroesProbe
{
	static void Refresh()
	{
		bool done = false;
		WWWRequestHelper.SendRequest2<Card2pb.PublicResponse>(WWWURL.updateUserTimeAll, r => done = true);
		Until(() => done, "refresh");
	}

	[Fact]
	public void Probe()
	{
		string dir = "/tmp/run-heroes/probe/";
		try
		{
			EnsureMainMenu();
			System.IO.File.WriteAllText(dir + "tree1.txt", Tree());
			foreach (string step in System.IO.File.ReadAllLines(dir + "steps.txt"))
			{
				if (step.StartsWith("click ")) Click(step.Substring(6));
				else if (step.StartsWith("wait ")) Wait(float.Parse(step.Substring(5)));
				else if (step.StartsWith("tree")) System.IO.File.AppendAllText(dir + "trees.txt", "==== " + step + "\n" + Tree(step.Substring(4).Trim()));
				else if (step.StartsWith("scrap ")) { var a = step.Split(' '); OnServer(p => p.AddCardScrap(int.Parse(a[1]), int.Parse(a[2]))); Refresh(); }
				else if (step.StartsWith("set ")) { var a = step.Split(' '); OnServer(p => { var c = p.FindCard(int.Parse(a[1])); var f = c.GetType().GetField(a[2]); f.SetValue(c, System.Convert.ChangeType(a[3], f.FieldType)); }); Refresh(); }
				else if (step.StartsWith("item ")) { var a = step.Split(' '); OnServer(p => p.AddItem(int.Parse(a[1]), int.Parse(a[2]))); Refresh(); }
				else if (step.StartsWith("card ")) { var a = step.Split(' '); OnServer(p => p.AddCard(int.Parse(a[1]))); Refresh(); }
				else if (step.StartsWith("lvl ")) { var a = step.Split(' '); OnServer(p => p.FindCard(int.Parse(a[1])).level = int.Parse(a[2])); Refresh(); }
				else if (step.StartsWith("nth ")) { var a = step.Split(' '); Find(a[1]).transform.GetChild(int.Parse(a[2])).gameObject.SendMessage("OnClick"); Frames(1); }
				else if (step.StartsWith("key ")) Key((UnityEngine.KeyCode)System.Enum.Parse(typeof(UnityEngine.KeyCode), step.Substring(4)));
			}
		}
		finally
		{
			var sb = new System.Text.StringBuilder();
			foreach (var kv in GameRuntimeData.UserItemInfo) sb.AppendLine("client item " + kv.Key + " x" + (kv.Value == null ? -1 : kv.Value.number) + " " + (GameInfoDatabase.FindItem(kv.Value.item_id) == null ? "?" : GameInfoDatabase.FindItem(kv.Value.item_id).type.ToString()));
			if (Me != null) foreach (var kv in Me.D.userItem) sb.AppendLine("server item " + kv.Key + " x" + kv.Value.number);
			foreach (var c in GameRuntimeData.cardlist) sb.AppendLine("client card " + c.id + " " + c.card_id + " lv" + c.level + " exp" + c.exp);
			if (Me != null) foreach (var kv in Me.D.userCard) sb.AppendLine("server card " + kv.Key + " " + kv.Value.card_id + " lv" + kv.Value.level + " exp" + kv.Value.exp);
			if (Me != null) foreach (var l in Me.U.storyline) sb.AppendLine("server storyline " + l.id + " pos" + l.position + " site" + l.site);
			if (Me != null) sb.AppendLine("server gold " + Me.U.money + " gem " + Me.U.gem + " formation " + Me.U.formation_level);
			System.IO.File.WriteAllText(dir + "dump.txt", sb.ToString());
			System.IO.File.WriteAllText(dir + "log.txt", System.IO.File.ReadAllText(System.IO.Path.Combine(Folder, "game.log")));
		}
	}
}
