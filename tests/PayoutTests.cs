/*
 * Checks the panels that pay coins outside the reels, starting from a 2500-coin balance: the
 * coin-pack panel, the congrats panel it brings up, and the rating panel opened by startScreen
 * messages.
 */
using UnityEngine;
using Xunit;

/// <summary>The coin panel, the congrats panel and the rating reward.</summary>
public class PayoutTests
{
	[Fact]
	public void MoreCoinsPaysThePackPickedAndShowsIt()
	{
		using (Session s = new Session())
		{
			s.Do("click MoreCoins", "wait 2");
			Assert.Equal("FREE Coins", s.Shown("nhead"));
			Assert.Equal(0f, s.Position("getcoins").x);
			// iapitem6 adds 1650, which congrats shows in bonusWin; dismissing congrats clears
			// that label.
			s.Do("click iapitem6", "wait 2");
			Assert.Equal(2500f + 1650, s.Balance);
			Assert.Equal("1650", s.Shown("bonusWin"));
			Assert.Equal(0f, s.Position("congrats").y);
			Assert.Equal(20f, s.Position("getcoins").x);
			s.Do("click congrats", "wait 1");
			Assert.Equal(10f, s.Position("congrats").y);
			Assert.Null(s.Shown("bonusWin"));
		}
	}

	[Fact]
	public void RatingPaysOnceAndAClickElsewhereJustCloses()
	{
		using (Session s = new Session())
		{
			GameObject rate = GameObject.Find("ratethisapp");
			rate.SendMessage("startScreen");
			// A click on the panel itself only closes it and opens no URL. A click on its card
			// opens a URL and pays 500, and a later card click pays nothing more.
			s.Do("wait 2", "click ratethisapp", "wait 2");
			Assert.Equal(20f, s.Position("ratethisapp").x);
			Assert.Null(Application.lastURL);
			rate.SendMessage("startScreen");
			s.Do("wait 2", "click ratethisapp/card", "wait 2");
			Assert.NotNull(Application.lastURL);
			Assert.Equal("Here You Go!", s.Shown("nhead"));
			Assert.Equal(2500f + 500, s.Balance);
			rate.SendMessage("startScreen");
			s.Do("wait 2", "click ratethisapp/card", "wait 2");
			Assert.Equal(2500f + 500, s.Balance);
		}
	}
}
