/*
 * Runs the menu scene from typed input lines and checks the frames it prints and the PlayerPrefs
 * file it saves. Each test clears PlayerPrefs, sets any keys it needs, then calls Scene.Load,
 * because Awake and Start read the stored values, so a key set after Load has no effect until the
 * next Load. Run captures the console text of its frames, and the helpers below pick portraits,
 * counts and the growth total out of that text.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so every test of the menu scene stays in this class.
public class MenuTests {
	/// <summary>
	/// Every key these tests set or read begins with this prefix.
	/// </summary>
	const string prefix = "40e75e6679a8_";

	// Types the lines as a user would, one frame each, and returns what the frames printed.
	static string Run(params string[] lines)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		// The finally block restores the console, so a frame that throws still leaves later tests
		// printing to the real output.
		Console.SetOut(output);
		try {
			foreach (string line in lines)
				Scene.Frame(line);
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}

	// The 1024x768 window puts slot N's button 170 pixels right of slot N-1, four to a row.
	static string Click(int slot)
	{
		// Slot 7 gives column (6 % 4) = 2 and row 6 / 4 = 1, so "click 540 278"; slot 1 gives
		// "click 200 150".
		return string.Format("click {0} {1}", 200 + 170 * ((slot - 1) % 4), 150 + 128 * ((slot - 1) / 4));
	}

	static string Portraits(string frame)
	{
		// A DrawTexture line reads "DrawTexture x,y,w,h name": \S+ skips the rectangle and the
		// group takes the name, so two portraits join as "Head1Head2".
		return string.Concat(Regex.Matches(frame, "DrawTexture \\S+ (\\w+)").Select(match => match.Groups[1].Value));
	}

	static int Count(string frame, string text)
	{
		// The text is used as a regex pattern, so metacharacters in it would not match literally.
		return Regex.Matches(frame, text).Count;
	}

	static int Growth(string frame)
	{
		// With no match the group is empty and int.Parse throws a FormatException, failing the
		// test.
		return int.Parse(Regex.Match(frame, "累计游戏成长值：(\\d+)").Groups[1].Value);
	}

	[Fact]
	public void LaunchGivesFirstBonusThenAddsTensOnNextLaunch()
	{
		// DeleteAll empties both the in-memory table and the file, so saves from earlier tests
		// cannot leak in.
		PlayerPrefs.DeleteAll();
		Scene.Load();
		string frame = Run("screen 5");
		Assert.Equal(300, Growth(frame));
		Assert.Contains(prefix + "UnlockNum=1", File.ReadAllText("PlayerPrefs.txt"));
		Assert.EndsWith("left Head1 knife False x -2.3 | right Head1 knife False x 2.3 | chosennum 1", frame.Trim());

		// The next launch reads what was saved: fighter 7 on the right, with its knife.
		PlayerPrefs.SetInt(prefix + "UnlockNum", 7);
		Scene.Load();
		frame = Run("screen 5");
		// The bonus is random, so only its range and step of ten are checked.
		int bonus = Growth(frame) - 300;
		Assert.InRange(bonus, 10, 90);
		Assert.Equal(0, bonus % 10);
		Assert.EndsWith("right Head7 knife True x 2.3 | chosennum 7", frame.Trim());
	}

	[Fact]
	public void RulesPageOpensSlotsByGrowthAndPicksTheLeftFighter()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt(prefix + "GrowthValue", 600);
		Scene.Load();
		string frame = Run("screen 2");
		Assert.Equal("Head1Head2Head3Head4Head5Head6Head7", Portraits(frame));
		// Button prints the skin name, so this counts the buttons drawn while fontSkin2 is the
		// skin.
		Assert.Equal(1, Count(frame, "fontSkin2"));

		frame = Run(Click(7));
		Assert.Contains("PlayOneShot hit", frame);
		Assert.EndsWith("left Head7 knife True x -2.3 | right Head1 knife False x 2.3 | chosennum 1", frame.Trim());
		Assert.EndsWith("left Head3 knife False x -2.3 | right Head1 knife False x 2.3 | chosennum 1", Run(Click(3)).Trim());

		// At growth 600 slot 8 stays closed: no hit sound and the left fighter is unchanged.
		frame = Run(Click(8));
		Assert.DoesNotContain("PlayOneShot", frame);
		Assert.EndsWith("left Head3 knife False x -2.3 | right Head1 knife False x 2.3 | chosennum 1", frame.Trim());
	}

	[Fact]
	public void FighterSelectOpensSlotsByUnlockNumAndPicksTheRightFighter()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt(prefix + "UnlockNum", 2);
		Scene.Load();
		string frame = Run("screen 3");
		Assert.Equal("Head1Head2", Portraits(frame));
		// With UnlockNum 2, two portraits show and the other six slots draw fontSkin2 buttons.
		Assert.Equal(6, Count(frame, "fontSkin2"));

		frame = Run(Click(1));
		Assert.Contains("PlayOneShot hit", frame);
		Assert.EndsWith("right Head1 knife False x 2.3 | chosennum 1", frame.Trim());

		frame = Run(Click(3));
		Assert.DoesNotContain("PlayOneShot", frame);
		Assert.EndsWith("right Head1 knife False x 2.3 | chosennum 1", frame.Trim());
	}

	[Fact]
	public void GrowthPageShowsBonusTotalAndPointsToNextSlot()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt(prefix + "GrowthValue", 550);
		Scene.Load();
		string frame = Run("screen 5");
		int growth = Growth(frame);
		Assert.Contains("本次获得登入幸运成长值：" + (growth - 550), frame);
		Assert.Contains("解锁新头像还需成长值" + (100 - growth % 100), frame);

		PlayerPrefs.SetInt(prefix + "GrowthValue", 690);
		Scene.Load();
		frame = Run("screen 5");
		Assert.Contains("成功解锁所有头像", frame);
		Assert.DoesNotContain("解锁新头像还需", frame);
	}

	[Fact]
	public void GameResultsCountOnGrowthPageAndTurnTheTips()
	{
		PlayerPrefs.DeleteAll();
		Scene.Load();
		Assert.Contains("左右箭头控制移动", Run("screen 2"));
		Assert.Contains("右为玩家，左为对手。", Run("send Result true"));
		Run("send Result false");
		Assert.Contains("羽毛球大乱斗", Run("send Result false"));
		Assert.Contains("本次战绩:1胜2负", Run("screen 5"));
	}

	[Fact]
	public void NextOpponentFollowsOnAndWrapsBelowEight()
	{
		PlayerPrefs.DeleteAll();
		Scene.Load();
		string frame = Run("send enemyadd");
		Assert.Contains("PlayOneShot hit", frame);
		Assert.EndsWith("right Head2 knife False x 2.3 | chosennum 2", frame.Trim());

		// At 8 the next opponent is drawn at random from 1 to 7.
		PlayerPrefs.SetInt(prefix + "UnlockNum", 8);
		// The opponent is random, so fifty fresh loads make a single lucky pass unlikely.
		for (int i = 0; i < 50; i++) {
			Scene.Load();
			Assert.Matches("right Head[1-7] knife \\w+ x 2.3 \\| chosennum [1-7]$", Run("send enemyadd").Trim());
		}
	}

	[Fact]
	public void UnlockOpensTheSlotAfterThePickAndSavesIt()
	{
		PlayerPrefs.DeleteAll();
		Scene.Load();
		Run("send UnlockCharactor");
		Assert.Contains(prefix + "UnlockNum=2", File.ReadAllText("PlayerPrefs.txt"));
		Scene.Load();
		Assert.Equal("Head1Head2", Portraits(Run("screen 3")));

		// A pick below UnlockNum unlocks nothing, and nor does a pick of 8.
		PlayerPrefs.SetInt(prefix + "UnlockNum", 3);
		Scene.Load();
		// One Run call can play several frames in order; here pick slot 1, then unlock.
		Run("screen 3", Click(1), "send UnlockCharactor");
		Assert.Equal(3, PlayerPrefs.GetInt(prefix + "UnlockNum"));

		PlayerPrefs.SetInt(prefix + "UnlockNum", 8);
		Scene.Load();
		Run("send UnlockCharactor");
		Assert.Equal(8, PlayerPrefs.GetInt(prefix + "UnlockNum"));
	}
}
