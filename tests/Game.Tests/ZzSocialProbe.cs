// Temporary exploration aid of the helper "social" (removed when done): runs only with SOCIAL_PROBE set.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;
using static GameHarness;

public class ZzSocialProbe
{
	static void Refresh()
	{
		bool done = false;
		WWWRequestHelper.SendRequest2<Card2pb.PublicResponse>(WWWURL.updateUserTimeAll, r => done = true, false, false);
		Until(() => done, "refresh");
	}

	[Fact]
	public void Probe()
	{
		string dir = Environment.GetEnvironmentVariable("SOCIAL_PROBE");
		if (string.IsNullOrEmpty(dir))
			return;
		EnsureMainMenu();
		string cmd = Path.Combine(dir, "cmd.txt"), outp = Path.Combine(dir, "out.txt");
		File.WriteAllText(outp, "ready\n" + Tree());
		var end = DateTime.Now.AddMinutes(40);
		while (DateTime.Now < end)
		{
			if (!File.Exists(cmd))
			{
				Thread.Sleep(300);
				continue;
			}
			string[] lines = File.ReadAllLines(cmd);
			File.Delete(cmd);
			var o = new System.Text.StringBuilder();
			foreach (string raw in lines)
			{
				string line = raw.Trim();
				if (line.Length == 0)
					continue;
				o.AppendLine("> " + line);
				string[] w = line.Split(' ', 2);
				string rest = w.Length > 1 ? w[1] : string.Empty;
				try
				{
					switch (w[0])
					{
						case "quit": return;
						case "click": Click(rest); break;
						case "wait": Wait(float.Parse(rest)); break;
						case "tree": o.AppendLine(Tree(rest)); break;
						case "type": { string[] t = rest.Split(' ', 2); Type(t[0], t.Length > 1 ? t[1] : ""); break; }
						case "log": o.AppendLine(Recent(int.Parse(rest))); break;
						case "states": o.AppendLine(string.Join(" > ", CurrentStates)); break;
						case "main": ToMainMenu(); break;
						case "level": OnServer(p => p.U.level = int.Parse(rest)); Refresh(); break;
						case "refresh": Refresh(); break;
						case "mission": OnServer(p => { var a = p.D.userActivity[int.Parse(rest)]; a.currentTime = a.time; }); Refresh(); break;
						case "active": OnServer(p => p.U.active = int.Parse(rest)); Refresh(); break;
						case "title": OnServer(p => p.U.every_bought_id.Add(int.Parse(rest))); Refresh(); break;
						case "applicant": OnServer(p => { p.Applicants.Add(long.Parse(rest)); p.U.friend_new = p.Applicants.Count; }); Refresh(); break;
						case "gem": OnServer(p => p.U.gem = int.Parse(rest)); Refresh(); break;
						case "vip": OnServer(p => p.U.vip = int.Parse(rest)); Refresh(); break;
						case "stage": OnServer(p => p.D.userStory[int.Parse(rest)] = new Card2pb.UserStory { story_id = int.Parse(rest), score = 3 }); Refresh(); break;
						case "static":
						{
							string[] t = rest.Split(' ');
							System.Type ty = typeof(GameRuntimeData).Assembly.GetType(t[0]);
							var f = ty.GetField(t[1], System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
							var pr = ty.GetProperty(t[1], System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
							object v = f != null ? f.GetValue(null) : pr != null ? pr.GetValue(null) : ty.GetMethod(t[1], System.Type.EmptyTypes).Invoke(null, null);
							o.AppendLine(v == null ? "null" : v is System.Collections.IEnumerable && !(v is string) ? string.Join(", ", ((System.Collections.IEnumerable)v).Cast<object>()) : v.ToString());
							break;
						}
						case "get":
						{
							string[] t = rest.Split('.');
							var fl = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.FlattenHierarchy;
							System.Type ty = typeof(GameRuntimeData).Assembly.GetType(t[0]);
							object v = null;
							for (int i = 1; i < t.Length; i++)
							{
								System.Type cur = v == null ? ty : v.GetType();
								object val = null;
								for (System.Type c = cur; c != null && val == null; c = c.BaseType)
								{
									var f = c.GetField(t[i], fl);
									var pr = f == null ? c.GetProperty(t[i], fl) : null;
									if (f != null) val = f.GetValue(v);
									else if (pr != null) val = pr.GetValue(v);
								}
								v = val;
								if (v == null) break;
							}
							if (v is UnityEngine.Component) v = ((UnityEngine.Component)v).gameObject;
							if (v is UnityEngine.GameObject)
							{
								var g = (UnityEngine.GameObject)v;
								string path = g.name;
								for (var tr = g.transform.parent; tr != null; tr = tr.parent) path = tr.name + "/" + path;
								o.AppendLine(path + " activeSelf=" + g.activeSelf + " inHierarchy=" + g.activeInHierarchy + " children=" + g.transform.childCount + " pos=" + g.transform.localPosition + " comps=" + string.Join(",", g.GetComponents<UnityEngine.Component>().Select(x => x.GetType().Name)));
							}
							else
								o.AppendLine(v == null ? "null" : v is System.Collections.IEnumerable && !(v is string) ? string.Join(", ", ((System.Collections.IEnumerable)v).Cast<object>()) : v.ToString());
							break;
						}
						default: o.AppendLine("?"); break;
					}
				}
				catch (Exception e)
				{
					o.AppendLine("! " + e.Message);
				}
			}
			o.AppendLine("done");
			File.WriteAllText(outp, o.ToString());
		}
	}
}
