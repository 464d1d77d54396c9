// probe
using System.Linq;
using UnityEngine;
using Xunit;
using static GameHarness;

public class LuaTests
{
	[Fact]
	public void Probe()
	{
		EnsureMainMenu();
		var sb = new System.Text.StringBuilder();
		try {
		Click("btn_daymission");
		Wait(2);
		sb.Append(Tree("ngui_root/2d") + "\n----\n");
		} finally {
		System.IO.File.WriteAllText("/tmp/run-other/tree.txt", sb.ToString());
		System.IO.File.Copy(System.IO.Path.Combine(Folder, "game.log"), "/tmp/run-other/game.log", true);
		}
	}
}
