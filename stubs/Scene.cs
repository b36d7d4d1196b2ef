// Stand-in for the game's Unity scene (the host's part): builds every object the scripts find by
// name, with the components, prefabs and inspector values they expect. Art and sounds are blank
// named placeholders.
using System.Linq;
using UnityEngine;

public static class Scene
{
	static readonly string[] symbolNames = { "Diamond", "Crown", "Seven", "Bell", "Bar", "Star", "Horseshoe", "Clover", "Cherry", "Lemon", "Trifecta" };

	static GameObject Make(string name, GameObject parent, float x, float y, float z)
	{
		GameObject g = parent == null || !parent.isPrefab ? new GameObject(name) : new GameObject(name, true);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static GameObject Make(string name, GameObject parent)
	{
		return Make(name, parent, 0f, 0f, 0f);
	}

	static SpriteRenderer Art(GameObject g, bool enabled)
	{
		SpriteRenderer r = g.AddComponent<SpriteRenderer>();
		// Unity's Sprite has no public constructor, and sprites come from Sprite.Create and a
		// texture; this stub builds one from a name alone, with no image behind it.
		r.sprite = new Sprite(g.name);
		r.enabled = enabled;
		return r;
	}

	static TextMesh Text(GameObject g, bool enabled)
	{
		g.AddComponent<Renderer>().enabled = enabled;
		return g.AddComponent<TextMesh>();
	}

	static Sprite[] Sprites(string prefix, int count)
	{
		return Enumerable.Range(1, count).Select(i => new Sprite(prefix + i)).ToArray();
	}

	static GameObject Card(string name)
	{
		GameObject card = new GameObject(name, true);
		Art(card, true);
		card.AddComponent<bitemclick>();
		Art(Make("symbol", card, 0f, 0f, -0.01f), false);
		Text(Make("reward", card, 0f, -0.4f, -0.01f), false);
		return card;
	}

	static void Closer(GameObject board)
	{
		GameObject close = Make("closescreen", board, 3f, 2f, 0f);
		close.AddComponent<closescreen>();
		Art(close, false);
	}

	static void TextHolder(GameObject parent)
	{
		GameObject holder = Make("textholder", parent);
		Text(Make("nhead", holder, 0f, 0.5f, 0f), true);
		Text(Make("ntext", holder), true);
	}

	static void Frame(GameObject frame, string symbol)
	{
		frame.AddComponent<ach_script>();
		Art(frame, true);
		TextHolder(frame);
		Art(Make(symbol, frame, -2f, 0f, 0f), true);
	}

	static void SliderButtons(GameObject parent)
	{
		GameObject buttons = Make("SliderButtons", parent, 0f, -2.5f, -0.1f);
		foreach (string name in new[] { "SlideButtonLeft", "SlideButtonClick", "SlideButtonRight" })
		{
			GameObject button = Make(name, buttons);
			button.AddComponent<sliderbuttons>();
			Art(button, false);
		}
	}

	public static void Build()
	{
		Engine.Reset();
		Sprite[] symbols = symbolNames.Select(n => new Sprite("B5_Symbol_" + n)).ToArray();

		GameObject main = Make("MainGameObject", null);
		theGame game = main.AddComponent<theGame>();
		main.AddComponent<AudioSource>();
		game.SymbolSprites = symbols;
		game.scipAnim = false;
		game.animDelayBetween = 0.3f;
		game.animDuration = 0.5f;
		// Unity's AudioClip also has no public constructor, and clips come from AudioClip.Create
		// or loaded assets; these clips carry only a name and hold no sound.
		game.mySounds = Enumerable.Range(0, 14).Select(i => new AudioClip("sound" + i)).ToArray();
		GameObject achItem = new GameObject("achitem", true);
		Make("Label - Title", achItem).AddComponent<UILabel>();
		Make("Label - Description", Make("Tween", achItem)).AddComponent<UILabel>();
		game.emptyAchItem = achItem;
		string[] displays = { "totalwin", "wager", "coinamount", "level", "balance" };
		game.displayInfo = displays.Select((name, i) => new DisplayInfo { functionType = (DisplayInfo.FunctionType)i, textObject = Text(Make(name, null, i - 2f, -3f, 0f), true) }).ToArray();
		game.expBar = Art(Make("expbar", null, 0f, 3f, 0f), true);

		GameObject reels = Make("Reels", null);
		reels.AddComponent<AudioSource>();
		for (int i = 0; i < 5; i++)
		{
			GameObject reel = Make("reel" + i, reels, i - 2f, 0f, 0f);
			reelSpin spin = reel.AddComponent<reelSpin>();
			reel.AddComponent<AudioSource>();
			spin.reelID = i;
			spin.spinDuration = 1f + 0.2f * i;
			spin.spinstop = game.mySounds[13];
			GameObject holder = Make("ReelHolder", reel);
			for (int row = 0; row < 3; row++)
			{
				Art(Make("symbol" + i + row, holder, 0f, 1f - row, 0f), true);
			}
			GameObject blur = Make("spinblur", reel);
			spin.spinblurlScript = blur.AddComponent<spinblurNGUI>();
			blur.AddComponent<spinblur>();
			Art(blur, true);
		}

		foreach (string name in new[] { "Spin", "BetMax", "AutoPlay", "BetDown", "BetUp", "LineDown", "LineUp", "BonusTimer", "MoreCoins", "ViewPayout", "Options" })
		{
			Make(name, null, 0f, -4f, 0f).AddComponent<clickSpin>();
		}
		GameObject bonustimer = Make("bonustimer", null, 3f, 3f, 0f);
		Text(bonustimer, true);
		bonustimer.AddComponent<timer>();

		GameObject notif = Make("notification", null, 0f, 10f, -2f);
		notif.AddComponent<notification>().notifSprites = Sprites("notif", 2);
		Art(notif, true);
		TextHolder(notif);
		Art(Make("nsprite", notif, -1.5f, 0f, 0f), true);
		GameObject buy = Make("buybutton", notif, 0f, -1f, -0.1f);
		buy.AddComponent<buyfromnotif>();
		Art(buy, true);

		GameObject coins = Make("getcoins", null, 0f, 0f, -3f);
		coins.AddComponent<getcoins>();
		Art(coins, false);
		for (int i = 1; i <= 6; i++)
		{
			Make("iapitem" + i, coins, i - 3.5f, 0f, -0.1f).AddComponent<bitemclick>();
		}

		GameObject rate = Make("ratethisapp", null, 0f, 0f, -3f);
		rate.AddComponent<ratethisapp>();
		Art(rate, false);
		Make("card", rate, 0f, -1f, -0.1f).AddComponent<bitemclick>();

		GameObject congrats = Make("congrats", null, 0f, 10f, -4f);
		GameObject bonusWin = Make("bonusWin", congrats);
		Text(bonusWin, true);
		congrats.AddComponent<congrats>().bonusWin = bonusWin;
		Art(congrats, false);

		GameObject paytable = Make("PaytableSlider", null, 0f, 0f, -3f);
		paytable.AddComponent<paytableslider>();
		Art(paytable, false);
		GameObject paytables = Make("Paytables", paytable);
		for (int i = 1; i <= 3; i++)
		{
			Art(Make("paytable" + i, paytables), false);
		}
		SliderButtons(paytable);

		GameObject select = Make("BonusSelect", null, 0f, 0f, -3f);
		slider carousel = select.AddComponent<slider>();
		select.AddComponent<AudioSource>();
		Art(select, false);
		GameObject slide = new GameObject("slide", true);
		// In Unity, Sprite.bounds is read-only and returns a copy of a struct, so a sprite's size
		// cannot be set this way; this stub's sprite lets the slide's size be set directly.
		Art(slide, false).sprite.bounds.size = new Vector3(4f, 3f, 0f);
		carousel.emptySlide = slide;
		carousel.slides = Sprites("slide", 8);
		carousel.bonusButtons = Sprites("bonusbutton", 8);
		Make("BonusGames", select);
		SliderButtons(select);

		for (int i = 1; i <= 4; i++)
		{
			GameObject board = Make("BonusGame" + i, null, 15f, 0f, -5f);
			Art(board, false);
			Closer(board);
		}
		bonusgame1 game1 = GameObject.Find("BonusGame1").AddComponent<bonusgame1>();
		game1.emptyBItem = Card("card");
		game1.cardPrefix = "bitem";
		bonusgame2 game2 = GameObject.Find("BonusGame2").AddComponent<bonusgame2>();
		game2.emptyBItem = game1.emptyBItem;
		GameObject lower = Make("lower_block", Make("TextElements", game2.gameObject, 0f, -2.5f, -0.1f));
		Text(Make("YourSymbols", lower, -2f, 0f, 0f), false);
		Text(Make("Winnings", lower, 2f, 0f, 0f), false);
		bonusgame3 game3 = GameObject.Find("BonusGame3").AddComponent<bonusgame3>();
		game3.emptyBItem = game1.emptyBItem;
		game3.redItemSprite = game1.redItemSprite = new Sprite("reditem");
		Text(Make("title", Make("TextElements", game3.gameObject, 0f, 2.5f, -0.1f)), false);
		GameObject wheel = GameObject.Find("BonusGame4");
		wheel.AddComponent<bonusgamewheel>();
		Art(Make("wheeloffortune", wheel), false).gameObject.AddComponent<bitemclick>();
		Art(Make("marker", wheel, 0f, 2f, -0.1f), false);

		Frame(Make("ach_frame", null, 20f, 0f, -6f), "ach_symbol");
		Frame(Make("ach_remind_frame", null, 20f, 0f, -6f), "ach_remind_symbol");
		GameObject draggable = Make("Draggable", Make("UI Root (2D)", null), 0f, -20f, -7f);
		Make("AcheivementTable", draggable).AddComponent<UITable>();
		Make("CloseButton", draggable, 3f, 3f, 0f).AddComponent<clickNGUI>();

		Art(Make("bigwin", null, 0f, 0f, -8f), false);
		Art(Make("win_acheivement", null, 15f, 0f, -8f), false);
		Art(Make("splash", null, 0f, 0f, -9f), true).gameObject.AddComponent<splashscript>();
		Art(Make("background", null, 0f, 0f, 1f), true).gameObject.AddComponent<backgroundcamera>();
		Make("Camera", null).AddComponent<Camera>().depth = 1f;
		Make("Main Camera", null).AddComponent<Camera>();
		Make("Sparkle Rising", null).AddComponent<ParticleEmitter>();
		Art(Make("pinkframe", null), false);
		// One payline_N for each of the model's nine paylines.
		for (int i = 0; i < 9; i++)
		{
			Art(Make("payline_" + i, null), false);
		}
		Make("bannerAd", null).AddComponent<AdsDemo>();
		Make("Interstitial Ad", null).AddComponent<AndroidAdMobBannerInterstitial>();
		GameObject play = Make("PlayServices", null);
		play.AddComponent<JSUseExample>();
		play.AddComponent<PlayServicesConnector>();

		foreach (GameObject root in Engine.objects.Where(g => g.transform.parent == null).ToList())
		{
			Engine.Awake(root);
		}
	}
}
