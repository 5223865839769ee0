using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so every test of the menu scene stays in this class.
public class MenuTests {
	const string prefix = "40e75e6679a8_";

	// Types the lines as a user would, one frame each, and returns what the frames printed.
	static string Run(params string[] lines)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try {
			foreach (string line in lines)
				Scene.Frame(line);
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}

	static int Growth(string frame)
	{
		return int.Parse(Regex.Match(frame, "累计游戏成长值：(\\d+)").Groups[1].Value);
	}

	[Fact]
	public void LaunchGivesFirstBonusThenAddsTensOnNextLaunch()
	{
		PlayerPrefs.DeleteAll();
		Scene.Load();
		string frame = Run("screen 5");
		Assert.Equal(300, Growth(frame));
		Assert.Contains(prefix + "UnlockNum=1", File.ReadAllText("PlayerPrefs.txt"));
		Assert.EndsWith("left Head1 knife False x -2.3 | right Head1 knife False x 2.3 | chosennum 1", frame.Trim());

		// The next launch reads what was saved: fighter 7 on the right, its knife hidden by Start.
		PlayerPrefs.SetInt(prefix + "UnlockNum", 7);
		Scene.Load();
		frame = Run("screen 5");
		int bonus = Growth(frame) - 300;
		Assert.InRange(bonus, 10, 90);
		Assert.Equal(0, bonus % 10);
		Assert.EndsWith("right Head7 knife False x 2.3 | chosennum 7", frame.Trim());
	}
}
