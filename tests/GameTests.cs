/*
 * Plays the slot machine through Session commands and checks shown labels, object positions, the
 * balance and PlayerPrefs. A fresh session starts at 2500 coins and level 1, with one coin on 9
 * lines. Tests that need other starting values write PlayerPrefs and then Restart. NoWins and
 * Strips fix the reel outcome so that balances can be computed exactly, and the ach3a counter
 * doubles as a count of spins played.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The slot machine's jobs, played through the scene and the console player.</summary>
public class GameTests
{
	[Fact]
	public void StartShowsBalanceAtLevelOneThenAPaidSpin()
	{
		using (Session s = new Session())
		{
			Assert.Equal("2500", s.Shown("balance"));
			Assert.Equal("1", s.Shown("level"));
			Assert.Equal("9", s.Shown("wager"));
			// Reads the y of each of the five reel blurs; two readings 0.3 s apart during a spin
			// must all differ, so every reel is still scrolling.
			System.Func<float[]> blurs = () => Enumerable.Range(0, 5).Select(i => s.Position("Reels/reel" + i + "/spinblur").y).ToArray();
			s.Do("click Spin", "wait 0.3");
			float[] scrolled = blurs();
			s.Do("wait 0.3");
			Assert.All(blurs().Zip(scrolled), y => Assert.NotEqual(y.First, y.Second));
			s.Do("wait 60");
			// Once the spin settles, the balance is 2500, less the 9-coin wager, plus the game's
			// recorded LastWin.
			Assert.Equal(2500 - 9 + s.Game.LastWin, s.Balance);
			s.Do("click Spin", "wait 60");
			// ach3a counts spins, so it reads 2 after two spins.
			Assert.Equal(2, PlayerPrefs.GetInt("ach3a"));
			Assert.Contains("Player Connected Event received", s.Do("gui Click"));
		}
	}

	[Fact]
	public void BetAndLineButtonsKeepTheBetInItsLimits()
	{
		using (Session s = new Session())
		{
			s.Do("click BetUp");
			Assert.Equal("2", s.Shown("coinamount"));
			Assert.Equal("18", s.Shown("wager"));
			// At level 1 the coins run from 1 to 3: extra BetUps stop at 3, and three BetDowns
			// stop at 1. The wager is coins times lines, for example 2 × 9 = 18.
			s.Do("click BetUp", "click BetUp");
			Assert.Equal("3", s.Shown("coinamount"));
			s.Do("click BetDown", "click BetDown", "click BetDown");
			Assert.Equal("1", s.Shown("coinamount"));
			// Lines run from 1 to 9: ten LineDowns from 9 stop at 1, and ten LineUps stop at 9.
			s.Do("click LineDown");
			Assert.Equal("8", s.Shown("wager"));
			for (int i = 0; i < 9; i++) s.Do("click LineDown");
			Assert.Equal("1", s.Shown("wager"));
			for (int i = 0; i < 10; i++) s.Do("click LineUp");
			Assert.Equal("9", s.Shown("wager"));
		}
	}

	[Fact]
	public void BetMaxSpinsWithAllCoinsOnAllLines()
	{
		using (Session s = new Session())
		{
			s.NoWins();
			// BetMax puts 3 coins on 9 lines for a wager of 27 and spins; with NoWins the balance
			// drops by exactly 27.
			s.Do("click BetMax", "wait 5");
			Assert.Equal("27", s.Shown("wager"));
			Assert.Equal(2500 - 27, s.Balance);
		}
	}

	[Fact]
	public void AutoPlaySpinsUntilPressedAgain()
	{
		using (Session s = new Session())
		{
			s.NoWins();
			// Ten seconds of autoplay must fit at least three spins. The second click stops it,
			// and the count read 5 s later must not grow during the next 10 s.
			s.Do("click AutoPlay", "wait 10");
			int spins = PlayerPrefs.GetInt("ach3a");
			Assert.True(spins >= 3, "spins: " + spins);
			s.Do("click AutoPlay", "wait 5");
			spins = PlayerPrefs.GetInt("ach3a");
			s.Do("wait 10");
			Assert.Equal(spins, PlayerPrefs.GetInt("ach3a"));
			Assert.False(s.Game.AutoPlay.Active);
			// With no wins each spin cost 9, so the balance is 2500 less 9 per counted spin.
			Assert.Equal(2500 - 9 * spins, s.Balance);
		}
	}

	[Fact]
	public void ABetAboveTheBalanceOffersCoinsInstead()
	{
		using (Session s = new Session())
		{
			// A balance of 5 is below the 9-coin wager, so Spin shows the not-enough-credits
			// notice and takes nothing.
			PlayerPrefs.SetFloat("playerbalance", 5f);
			s.Restart();
			s.Do("click Spin", "wait 3");
			Assert.Equal("Balance:", s.Shown("nhead"));
			Assert.Equal("5 Coins / Not enough credits!", s.Shown("ntext"));
			Assert.Equal(5f, s.Balance);
			s.Do("click buybutton", "wait 3");
			Assert.Equal(0f, s.Position("getcoins").x);
			Assert.Equal(10f, s.Position("notification").y);
		}
	}

	[Fact]
	public void FreeSpinsPayWithTheMultiplierAndTotalUp()
	{
		using (Session s = new Session())
		{
			// Three bonus symbols on the one line played: five free spins at × 2.
			s.Strips(new[] { 10 }, new[] { 10 }, new[] { 10 }, new[] { 8 }, new[] { 8 });
			// Eight LineDowns leave one line, for a 1-coin wager.
			for (int i = 0; i < 8; i++) s.Do("click LineDown");
			s.Do("click Spin", "wait 7");
			Assert.Equal("You won 5 FREE Spins / With a 2 Multiplier!", s.Shown("ntext"));
			s.Do("wait 60");
			Assert.Equal("Total FREE Spin WIn: / 55 Coins!", s.Shown("ntext"));
			// The balance gains 55 over the 1-coin wager, the same total the closing notice shows.
			Assert.Equal(2500 - 1 + 5 + 5 * 10, s.Balance);
			// CurrentBonus back at -1 means the free spins are used up.
			Assert.Equal(-1, s.Game.CurrentBonus);
		}
	}

	[Fact]
	public void ALevelUpOffersTheBonusSelect()
	{
		using (Session s = new Session())
		{
			// Progress of 245 is 5 below the 250 that level 2 needs, so one 9-coin spin levels up.
			PlayerPrefs.SetFloat("playerprogress", 245f);
			s.Restart();
			s.NoWins();
			s.Do("click Spin", "wait 6");
			Assert.Equal("2", s.Shown("level"));
			Assert.Contains("Level 2", s.Shown("ntext"));
			Assert.Equal(0f, s.Position("BonusSelect").x);
			Assert.Equal("bonusselect", s.Main.visibleDiagName);
			// The new level is kept across a restart and allows 4 coins.
			s.Restart();
			Assert.Equal("2", s.Shown("level"));
			Assert.Equal(4, s.Game.MaxCoins);
		}
	}

	[Fact]
	public void TheBonusTimerAsksToWaitThenOffersTheBonusSelect()
	{
		using (Session s = new Session())
		{
			s.Restart();
			// A fresh timer reads just under two hours, so clicking it only shows the "Almost
			// There!" notice.
			Assert.StartsWith("01:59:5", s.Shown("bonustimer"));
			s.Do("click BonusTimer", "wait 3");
			Assert.Equal("Almost There!", s.Shown("nhead"));
			Assert.Equal(100f, s.Position("BonusSelect").x);
			// A timer text of 1 makes the restarted timer read zero; the click then opens the
			// bonus select and the timer starts counting again.
			PlayerPrefs.SetString("futurebonustimertext", "1");
			s.Restart();
			Assert.Equal("00:00:00", s.Shown("bonustimer"));
			s.Do("click BonusTimer", "wait 4");
			Assert.Equal(0f, s.Position("BonusSelect").x);
			Assert.NotEqual("00:00:00", s.Shown("bonustimer"));
		}
	}

	[Fact]
	public void AchievementsRemindAtHalfwayAndPayTheirPrize()
	{
		using (Session s = new Session())
		{
			// At 7 of 15 the next spin makes 8, so the reminder says 7 to go and the list shows
			// 8/15, which is 53%.
			PlayerPrefs.SetInt("ach3a", 7);
			s.Restart();
			s.NoWins();
			s.Do("click Spin", "wait 5");
			Assert.Equal("Only 7 To Go! ", s.Text("ach_remind_frame/textholder/nhead"));
			Assert.Equal(0f, s.Position("ach_remind_frame").x);
			s.Do("click ach_remind_frame", "click Options", "wait 2");
			Assert.Equal("[[FFFF66]53%[-]] Play 15 Spins!", ((UILabel)GameObject.Find("ach3a/Label - Title").GetComponent(typeof(UILabel))).text);
			// At 14 the next spin completes 15 and pays 250. The 18 taken is this test's two
			// no-win spins, the first of them kept across the restart.
			PlayerPrefs.SetInt("ach3a", 14);
			s.Restart();
			s.NoWins();
			s.Do("click Spin", "wait 5");
			Assert.Equal("You Won 250 Coins for:", s.Text("ach_frame/textholder/nhead"));
			Assert.Equal(2500 - 18 + 250, s.Balance);
			Assert.Equal("250", s.Shown("bonusWin"));
		}
	}

	[Fact]
	public void EscapeClosesANoticeThenADialogThenQuits()
	{
		using (Session s = new Session())
		{
			// Escape closes the timer notice first, then the open paytable; a third Escape, with
			// nothing left open, sets Engine.Quit.
			s.Do("click BonusTimer", "wait 3", "key Escape", "wait 1");
			Assert.False(s.Main.anyNotificationsOnScreen);
			Assert.Equal(10f, s.Position("notification").y);
			Assert.Null(s.Shown("nhead"));
			s.Do("click ViewPayout", "wait 2");
			Assert.Equal(0f, s.Position("PaytableSlider").x);
			s.Do("key Escape", "wait 1");
			Assert.Equal(30f, s.Position("PaytableSlider").x);
			Assert.False(Engine.Quit);
			s.Do("key Escape");
			Assert.True(Engine.Quit);
		}
	}

	[Fact]
	public void BalanceAndLevelAreKeptAcrossARestart()
	{
		using (Session s = new Session())
		{
			// Both the balance after a spin and level 1 must be unchanged by Restart.
			s.Do("click Spin", "wait 60");
			float balance = s.Balance;
			s.Restart();
			Assert.Equal(balance, s.Balance);
			Assert.Equal("1", s.Shown("level"));
		}
	}
}
