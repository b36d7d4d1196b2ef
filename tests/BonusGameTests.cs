/*
 * Drives each bonus game through a Session: Open sets the player level, makes the bonus timer read
 * as run out, restarts, then clicks the timer and slides the bonus select to the wanted game. Each
 * test reads card symbols and rewards off the scene before clicking, so the expected balance
 * follows whatever was dealt rather than fixed values. Balances start at 2500, and each test
 * checks that the prize is added once and that later clicks add nothing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The four bonus games, opened from the bonus select or the paytable.</summary>
public class BonusGameTests
{
	/// <summary>At the level given, with the bonus timer run out, opens the game that many slides right.</summary>
	static Session Open(int level, int slides)
	{
		// The prefs are written before Restart, as in every other test, so the restarted session
		// starts with the new level and the spent timer.
		Session s = new Session();
		PlayerPrefs.SetInt("playerlevel", level);
		PlayerPrefs.SetString("futurebonustimertext", "1");
		s.Restart();
		s.Do("click BonusTimer", "wait 4");
		// slides counts right-slides from the first game: 0 reaches BonusGame1, 1 BonusGame2, 2
		// BonusGame3 and 3 BonusGame4, as the tests below use.
		for (int i = 0; i < slides; i++) s.Do("click BonusSelect/SliderButtons/SlideButtonRight", "wait 1");
		s.Do("click BonusSelect/SliderButtons/SlideButtonClick", "wait 3");
		return s;
	}

	/// <summary>
	/// Drops the label's first character before parsing, so a label of "$40" gives 40.
	/// </summary>
	static int Reward(Session s, string card)
	{
		return int.Parse(s.Text(card + "/reward").Substring(1));
	}

	[Fact]
	public void PairsGamePaysTheFirstPairFoundOnce()
	{
		using (Session s = Open(1, 0))
		{
			Assert.Equal(0f, s.Position("BonusGame1").x);
			Assert.Equal(100f, s.Position("BonusSelect").x);
			// Index 0 holds bitem1, so every click adds 1 to turn an index back into a card name.
			string[] symbols = Enumerable.Range(1, 20).Select(i => s.Sprite("BonusGame1/bitem" + i + "/symbol")).ToArray();
			int a = 0;
			// b is the first other card showing card a's symbol, which makes a and b a pair.
			int b = System.Array.IndexOf(symbols, symbols[a], 1);
			// other is the first card whose symbol differs from a's, used as a mismatch.
			int other = System.Array.FindIndex(symbols, n => n != symbols[a]);
			string card = "BonusGame1/bitem";
			// Clicking a twice and then a card that does not match must not pay, so the balance
			// stays at 2500.
			s.Do("click " + card + (a + 1), "click " + card + (a + 1), "click " + card + (other + 1), "wait 1");
			Assert.Equal(2500f, s.Balance);
			// Revealing b completes the pair, and its card's reward is the amount expected to be
			// added.
			s.Do("click " + card + (b + 1), "wait 1");
			float won = Reward(s, card + (b + 1));
			Assert.Equal(2500f + won, s.Balance);
			Assert.Equal(won.ToString(), s.Shown("bonusWin"));
			// other2 matches other's symbol, so revealing it would complete a second pair, yet the
			// balance must stay where the first pair left it.
			int other2 = System.Array.IndexOf(symbols, symbols[other], other + 1);
			s.Do("click " + card + (other2 + 1), "wait 1");
			Assert.Equal(2500f + won, s.Balance);
		}
	}

	[Fact]
	public void PickThreeGamePaysTheWinningSymbolsPickedOrNothing()
	{
		using (Session s = Open(3, 1))
		{
			// The three winning symbols shown in the witem slots.
			string[] winners = Enumerable.Range(1, 3).Select(i => s.Sprite("BonusGame2/witem" + i + "/symbol")).ToArray();
			string[] cards = Enumerable.Range(1, 10).Select(i => "BonusGame2/bitem" + i).ToArray();
			// Cards with a winning symbol sort first, so picks holds as many winners as the deal
			// allows, up to three.
			string[] picks = cards.OrderBy(c => winners.Contains(s.Sprite(c + "/symbol")) ? 0 : 1).Take(3).ToArray();
			// The expected prize is the sum of the rewards on the picked cards that show a winning
			// symbol.
			int won = picks.Where(c => winners.Contains(s.Sprite(c + "/symbol"))).Sum(c => Reward(s, c));
			Assert.True(won > 0);
			// Two picks pay nothing; the prize lands after the third, and a click on an unpicked
			// card after that must not add to it.
			s.Do("click " + picks[0], "click " + picks[1], "wait 1");
			Assert.Equal(2500f, s.Balance);
			s.Do("click " + picks[2], "wait 1", "click " + cards.Except(picks).First(), "wait 1");
			Assert.Equal(2500f + won, s.Balance);
			Assert.Equal("$" + won, s.Text("BonusGame2/TextElements/lower_block/Winnings"));
			// A second round from the paytable's middle slide, picking no winning symbol.
			s.Do("click BonusGame2/closescreen", "wait 2", "click ViewPayout", "wait 2", "click PaytableSlider/SliderButtons/SlideButtonRight", "wait 1", "click PaytableSlider/SliderButtons/SlideButtonClick", "wait 3");
			// The paytable's middle slide reopens BonusGame2, so the winning symbols are read
			// again for the new deal.
			winners = Enumerable.Range(1, 3).Select(i => s.Sprite("BonusGame2/witem" + i + "/symbol")).ToArray();
			// Four losing picks, one more than the round takes, must leave the balance unchanged.
			foreach (string card in cards.Where(c => !winners.Contains(s.Sprite(c + "/symbol"))).Take(4)) s.Do("click " + card, "wait 1");
			Assert.Equal(2500f + won, s.Balance);
		}
	}

	[Fact]
	public void SlotGamePaysThePickTimesItsPrizeOnce()
	{
		using (Session s = Open(5, 2))
		{
			string card = "BonusGame3/bitem";
			// The prize printed on card 4 is paid 50 times over when card 4 is clicked.
			int first = Reward(s, card + 4);
			s.Do("click " + card + 4, "wait 2");
			Assert.Equal(2500f + 50 * first, s.Balance);
			// A second round of clicks, on card 8 and then card 4 again, must leave the balance
			// unchanged.
			s.Do("click " + card + 8, "wait 2", "click " + card + 4, "wait 2");
			Assert.Equal(2500f + 50 * first, s.Balance);
		}
	}

	[Fact]
	public void WheelPaysItsSlotTimesTheBonusMultiplierOnce()
	{
		using (Session s = Open(7, 3))
		{
			// The wheel is clicked twice, yet half the gain must be a single wheel slot value, so
			// only one spin pays.
			s.Do("click BonusGame4/wheeloffortune", "wait 6", "click BonusGame4/wheeloffortune", "wait 6");
			float won = (s.Balance - 2500f) / 2f;
			// For example, a gain of 800 halves to 400, which is in the list.
			Assert.Contains((int)won, new[] { 400, 120, 80, 750, 150, 300, 60, 175, 500, 125, 75, 1000, 120, 200, 90, 600, 100, 250 });
			// The balance saved in PlayerPrefs must already include the gain.
			Assert.Equal(won * 2f, PlayerPrefs.GetFloat("playerbalance") - 2500f);
			s.Do("click BonusGame4/closescreen", "wait 2");
			Assert.Equal(15f, s.Position("BonusGame4").x);
			Assert.Equal(20f, s.Position("ratethisapp").x);
		}
	}

	[Fact]
	public void ClosingAGameAfterALevelUpShowsThePromo()
	{
		using (Session s = Open(0, 0))
		{
			s.Do("click BonusGame1/closescreen", "wait 2");
			Assert.Equal(0f, s.Position("ratethisapp").x);
			s.Do("click ratethisapp", "wait 2");
			// Progress is set 5 short of the next level, so one 9-coin spin with no wins crosses
			// it.
			PlayerPrefs.SetFloat("playerprogress", PlayerPrefs.GetInt("playernextlevel") - 5f);
			s.Restart();
			s.NoWins();
			s.Do("click Spin", "wait 6", "click BonusSelect/SliderButtons/SlideButtonClick", "wait 3", "click BonusGame1/closescreen", "wait 2");
			// The interstitial must have been shown exactly once, when the game opened by the
			// level-up was closed.
			Assert.Equal(1, ((AndroidAdMobBannerInterstitial)GameObject.Find("Interstitial Ad").GetComponent(typeof(AndroidAdMobBannerInterstitial))).shown);
		}
	}
}
