/*
 * Calls the game model directly, without clicks, after Strips pins each reel to one stop index so
 * that every payline sees known symbols. Coins, Lines and LastWin are set on the model before
 * Play, and results are read from the Payline entries, Balance, CurrentBonus and the level fields.
 */
using UnityEngine;
using Xunit;

/// <summary>The model's payline, free-spin and level rules, on reels set to known stops.</summary>
public class RuleTests
{
	[Fact]
	public void OnlyPlayedLinesPayARunFromTheFirstReel()
	{
		using (Session s = new Session())
		{
			SGameObject game = s.Game;
			game.Coins = 2;
			game.Lines = 3;
			s.Strips(new[] { 0 }, new[] { 0 }, new[] { 0 }, new[] { 0 }, new[] { 1 });
			game.Play();
			Assert.Equal(250 * 2, game.Payline[0].Win);
			Assert.Equal(4, game.Payline[2].WinCount);
			Assert.Equal(0, game.Payline[3].Win);
			Assert.Equal(0, game.Payline[3].WinCount);
			// 2500 - 6 + 3 × 500 = 3994, and GameProgress grows by the 6 wagered.
			Assert.Equal(2500 - 6 + 3 * 500, game.Balance);
			Assert.Equal(6, game.GameProgress);
			// A run broken on the third reel pays nothing, whatever follows.
			s.Strips(new[] { 0 }, new[] { 0 }, new[] { 1 }, new[] { 0 }, new[] { 0 });
			// LastWin is cleared so that the check below sees only this spin.
			game.LastWin = 0;
			game.Play();
			Assert.Equal(0, game.LastWin);
			Assert.Equal(0, game.Payline[0].WinCount);
		}
	}

	[Fact]
	public void FreeSpinsCostNothingPayTimesTheMultiplierAndCountDown()
	{
		using (Session s = new Session())
		{
			SGameObject game = s.Game;
			// Four bonus symbols start ten free spins, which sets CurrentBonus to 1.
			s.Strips(new[] { 10 }, new[] { 10 }, new[] { 10 }, new[] { 10 }, new[] { 8 });
			game.Play();
			Assert.Equal(1, game.CurrentBonus);
			Assert.True(game.ShowStartFreeSpinNotif);
			float balance = game.Balance;
			for (int i = 0; i < 10; i++)
			{
				Assert.False(game.ShowFreeSpinNotif);
				game.Play();
			}
			// Free spins cost nothing and each pays 9 lines × 20 × 2, so ten of them add 3600.
			Assert.Equal(balance + 10 * 9 * 20 * 2f, game.Balance);
			Assert.True(game.ShowFreeSpinNotif);
			Assert.Equal(-1, game.CurrentBonus);
			game.Play();
			// The eleventh spin is paid again: less 9, plus 9 × 20 with no multiplier. The stops
			// are unchanged, so it starts a new free-spin round.
			Assert.Equal(balance + 3600 - 9 + 9 * 20, game.Balance);
			Assert.Equal(1, game.CurrentBonus);
		}
	}

	[Fact]
	public void EachLevelNeedsMoreWageredAndAllowsAnotherCoin()
	{
		using (Session s = new Session())
		{
			SGameObject game = s.Game;
			// A new model is at level 1, needs 250 and allows 3 coins; UpdateLevel moves it to
			// level 2, needing 750, and saves 750 as playernextlevel.
			Assert.Equal(new[] { 1, 0, 250, 3 }, new[] { game.Level, game.LastLevel, game.NextLevel, game.MaxCoins });
			Assert.True(game.NewLevel);
			game.UpdateLevel();
			Assert.Equal(new[] { 2, 250, 750, 4 }, new[] { game.Level, game.LastLevel, game.NextLevel, game.MaxCoins });
			Assert.Equal(750, PlayerPrefs.GetInt("playernextlevel"));
			game.Coins = 4;
			// IncreaseCoins at the level-2 maximum of 4 leaves Coins at 4.
			game.IncreaseCoins();
			Assert.Equal(4, game.Coins);
		}
	}
}
