/*
 * Drives a five-reel slot machine scene in Unity. It restores player stats from PlayerPrefs,
 * builds and tracks a table of spin and symbol-match achievements, and maps UI button names to
 * game actions. Each spin runs as a chain of coroutines that locks the buttons, calls into the
 * SGameObject held in Game, waits for the win animation and then starts the next automatic or
 * bonus spin. The coroutines share flags: Game.spinAnimationComplete, which WaitForAnimation polls
 * each frame; buttonsActive, which gates input; and anyNotificationsOnScreen with
 * visibleDiag/visibleDiagName, which decide what Escape closes. Achievement data sits in parallel
 * Hash tables keyed by achievement name.
 */
using Boo.Lang;
using Boo.Lang.Runtime;
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class theGame : MonoBehaviour
{
	/// <summary>
	/// Created in Start, not Awake, so it is null while Awake runs; gameStart and
	/// makeAcheivementTable read it and must run after it is assigned.
	/// </summary>
	public SGameObject Game;

	/// <summary>
	/// Pause doWinAnim waits before animating each payline that has a win.
	/// </summary>
	public float animDelayBetween;

	/// <summary>
	/// How long showPayline keeps a payline sprite on, and how long doWinAnim holds each winning
	/// symbol after its fade cycle.
	/// </summary>
	public float animDuration;

	/// <summary>
	/// Each entry makes UpdateText send "Update" plus its functionType name to this object, so
	/// every enum value must match one of the Update* methods below that takes a TextMesh.
	/// </summary>
	public DisplayInfo[] displayInfo;

	public string myTest = "This is a test";

	public bool isIn;

	/// <summary>
	/// Indexed by the integer symbol ids stored in each reel's Symbol list, and by column 5 of an
	/// achievement row in updateAchSprite.
	/// </summary>
	public Sprite[] SymbolSprites;

	public float rotateBy = 4f;

	public float rotateTime = 4f;

	/// <summary>
	/// updateExp sets its local x scale between 0 and 3.72 according to level progress.
	/// </summary>
	public SpriteRenderer expBar;

	/// <summary>
	/// When true, doWinAnim skips the payline loop entirely and delayGamePlay and checkAutoPlay
	/// start the next spin with no autoPlayDelaySpin pause.
	/// </summary>
	public bool scipAnim = true;

	/// <summary>
	/// initSounds reads indexes 0 to 13, so the inspector array needs at least 14 clips.
	/// </summary>
	public AudioClip[] mySounds;

	public mysoundobj casinostart;

	public mysoundobj spinsound;

	public mysoundobj winsound;

	public mysoundobj pullsound;

	public mysoundobj spinstop;

	public mysoundobj cheer;

	public mysoundobj sclose;

	public mysoundobj bubble;

	public mysoundobj arpeg1;

	public mysoundobj coins;

	public mysoundobj button;

	public mysoundobj coinin;

	public mysoundobj beep2;

	public mysoundobj beep3;

	/// <summary>
	/// Input gate checked by buttonHandler after it has already stopped autoplay and ended the win
	/// animation; spins, dialogs and notifications clear it, and gamePlay, hideAchTable and
	/// resetVisibleDiag set it again.
	/// </summary>
	public bool buttonsActive = true;

	public GameObject emptyAchItem;

	/// <summary>
	/// Seconds gamePlay waits after showing the free-spin start notification before it chains the
	/// next spin.
	/// </summary>
	public float delayFreeSpinStart = 4f;

	/// <summary>
	/// Pause between automatic or bonus spins, used only when scipAnim is false.
	/// </summary>
	public float autoPlayDelaySpin = 1.5f;

	/// <summary>
	/// Position of the Draggable panel saved by showAchTable before it slides in, so hideAchTable
	/// can move it back to the same place.
	/// </summary>
	private Vector3 achpanelPosition;

	/// <summary>
	/// Seconds showNotif keeps a notification open before hiding it, when its "autoclose" key is
	/// truthy.
	/// </summary>
	public float notifTime = 3.5f;

	/// <summary>
	/// The player_* fields are filled from PlayerPrefs in Awake, after first-run defaults have been
	/// written.
	/// </summary>
	public float player_balance;

	public int player_level;

	public float player_progress;

	public int player_nextlevel;

	public int player_lastlevel;

	public int player_maxcoins;

	public float player_bonusmult;

	/// <summary>
	/// True while the shared notification panel is up; Update closes it first on Escape, and
	/// gamePlay and checkAutoPlay will not re-enable input or auto-spin while it is set.
	/// </summary>
	public bool anyNotificationsOnScreen;

	/// <summary>
	/// Set while an Escape press is being handled so a second press cannot start another close; it
	/// stays true after Application.Quit is requested.
	/// </summary>
	public bool backButtonActive;

	/// <summary>
	/// Name of the dialog Escape should close; closeDiagHandler dispatches on it.
	/// </summary>
	public string visibleDiagName = string.Empty;

	public bool visibleDiag;

	/// <summary>
	/// Achievement name to a six-element row: title, description, prize, unit, goal, and a symbol
	/// sprite index (-1 for none).
	/// </summary>
	public Hash achtable = new Hash();

	public Hash achmetricobj = new Hash();

	/// <summary>
	/// Achievement name to "active" or "earned"; only "active" rows count progress or pay out.
	/// </summary>
	public Hash achstate = new Hash();

	/// <summary>
	/// Achievement name to progress count, mirrored into PlayerPrefs under the same name so it
	/// survives restarts.
	/// </summary>
	public Hash achcount = new Hash();

	/// <summary>
	/// Achievement name to 1 once its halfway reminder was shown; kept only in memory, so the
	/// reminder can appear again after a restart.
	/// </summary>
	public Hash achremind = new Hash();

	/// <summary>
	/// Records which dialog is open so the Escape key in Update knows to route to closeDiagHandler.
	/// </summary>
	public void setVisibleDiag(string diagName)
	{
		visibleDiagName = diagName;
		visibleDiag = true;
	}

	/// <summary>
	/// Clears the open-dialog record and re-enables input; Update calls it right after
	/// closeDiagHandler, before any close animation has ended.
	/// </summary>
	public void resetVisibleDiag()
	{
		UnityEngine.Debug.Log("in reset...");
		visibleDiagName = string.Empty;
		visibleDiag = false;
		buttonsActive = true;
	}

	/// <summary>
	/// Closes the dialog named in visibleDiagName by messaging the component that owns it; a name
	/// not listed here closes nothing, though Update still resets the state afterward.
	/// </summary>
	public void closeDiagHandler()
	{
		string text = visibleDiagName;
		if (text == "getcoins")
		{
			((getcoins)GameObject.Find("getcoins").GetComponent(typeof(getcoins))).SendMessage("hideNotif");
		}
		else if (text == "paytableslider")
		{
			((paytableslider)GameObject.Find("PaytableSlider").GetComponent(typeof(paytableslider))).SendMessage("hideNotif");
		}
		else if (text == "achtable")
		{
			// The achievement table closes by sliding, so this runs as a coroutine that re-enables
			// input about one second later.
			StartCoroutine(hideAchTable());
		}
		else if (text == "bonusselect")
		{
			((slider)GameObject.Find("BonusSelect").GetComponent(typeof(slider))).SendMessage("hideNotif");
		}
		else if (text == "ratethisapp")
		{
			((ratethisapp)GameObject.Find("ratethisapp").GetComponent(typeof(ratethisapp))).SendMessage("hideNotif");
		}
		else if (text == "ach_remind_frame")
		{
			((ach_script)GameObject.Find("ach_remind_frame").GetComponent(typeof(ach_script))).SendMessage("hideNotifFromBackButton");
		}
		else if (text == "ach_frame")
		{
			((ach_script)GameObject.Find("ach_frame").GetComponent(typeof(ach_script))).SendMessage("hideNotifFromBackButton");
		}
	}

	/// <summary>
	/// Writes starting values only when "playerbalance" is missing, so that single key marks a
	/// first launch; an existing save keeps all its values, e.g. a returning player keeps their
	/// balance instead of the default 2500.
	/// </summary>
	public void Awake()
	{
		if (!PlayerPrefs.HasKey("playerbalance"))
		{
			PlayerPrefs.SetFloat("playerbalance", 2500f);
			PlayerPrefs.SetInt("playerlevel", 0);
			PlayerPrefs.SetFloat("playerprogress", 0f);
			PlayerPrefs.SetInt("playernextlevel", 0);
			PlayerPrefs.SetInt("playerlastlevel", 0);
			PlayerPrefs.SetInt("playermaxcoins", 2);
			PlayerPrefs.SetFloat("playerbonusmult", 2f);
		}
		player_balance = PlayerPrefs.GetFloat("playerbalance");
		player_level = PlayerPrefs.GetInt("playerlevel");
		player_progress = PlayerPrefs.GetFloat("playerprogress");
		player_nextlevel = PlayerPrefs.GetInt("playernextlevel");
		player_lastlevel = PlayerPrefs.GetInt("playerlastlevel");
		player_maxcoins = PlayerPrefs.GetInt("playermaxcoins");
		player_bonusmult = PlayerPrefs.GetFloat("playerbonusmult");
	}

	/// <summary>
	/// Polls for Escape (the Android back key) and closes the topmost layer: the notification
	/// first, then an open dialog, and with neither it quits the app.
	/// </summary>
	public void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape) && !backButtonActive)
		{
			backButtonActive = true;
			if (anyNotificationsOnScreen)
			{
				((notification)GameObject.Find("notification").GetComponent(typeof(notification))).SendMessage("hideNotif");
				anyNotificationsOnScreen = false;
				// Cleared again so the next Escape press is handled; in the quit branch it is left
				// set.
				backButtonActive = false;
			}
			else if (visibleDiag)
			{
				closeDiagHandler();
				resetVisibleDiag();
				backButtonActive = false;
			}
			else
			{
				Application.Quit();
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine so the splash can stay up for two seconds. Order matters: sounds must
	/// exist before anything plays, and Game must exist before gameStart and the achievement table
	/// read its symbols.
	/// </summary>
	public IEnumerator Start()
	{
		UnityEngine.Debug.Log("charactersize:" + ((TextMesh)GameObject.Find("wager").GetComponent(typeof(TextMesh))).characterSize);
		initSounds();
		Game = new SGameObject();
		gameStart();
		makeAcheivementTable();
		GameObject uiroot = GameObject.Find("UI Root (2D)");
		UnityEngine.Debug.Log("Camera Depth:" + GameObject.Find("Camera").camera.depth);
		// Reference aspect ratio the background and splash art are scaled against.
		float arw = 1.49926794f;
		float aspect = 1f * Screen.width / Screen.height;
		// Wider screens stretch the background horizontally, narrower ones vertically. For
		// 1920x1080, aspect 1.778 gives x = 1.778 / 1.499 ≈ 1.186; for 1024x768, aspect 1.333
		// gives y = 1.499 / 1.333 ≈ 1.124.
		if (aspect > arw)
		{
			Vector3 localScale = GameObject.Find("background").transform.localScale;
			localScale.x = aspect / arw;
			GameObject.Find("background").transform.localScale = localScale;
		}
		else
		{
			Vector3 localScale2 = GameObject.Find("background").transform.localScale;
			localScale2.y = arw / aspect;
			GameObject.Find("background").transform.localScale = localScale2;
		}
		Vector3 localScale3 = GameObject.Find("splash").transform.localScale;
		// Base vertical scale for the splash; the narrow-screen branch below overwrites it, while
		// the wide branch keeps it and changes only x.
		localScale3.y = 0.890625f;
		GameObject.Find("splash").transform.localScale = localScale3;
		if (aspect > arw)
		{
			Vector3 localScale = GameObject.Find("splash").transform.localScale;
			localScale.x = aspect / arw;
			GameObject.Find("splash").transform.localScale = localScale;
		}
		else
		{
			Vector3 localScale2 = GameObject.Find("splash").transform.localScale;
			localScale2.y = arw / aspect;
			GameObject.Find("splash").transform.localScale = localScale2;
		}
		Vector3 position = GameObject.Find("bigwin").transform.position;
		// Parked at x 15 during the intro; showBigWin(true) moves it to x 0 once its three seconds
		// of scaling and fading are done.
		position.x = 15;
		GameObject.Find("bigwin").transform.position = position;
		StartCoroutine(showBigWin(true));
		// Splash is hidden after two seconds, while showBigWin is still running its second wait.
		yield return new WaitForSeconds(2f);
		GameObject.Find("splash").SetActive(value: false);
		UpdateText();
		GameObject.Find("bannerAd").GetComponent("AdsDemo").SendMessage("hideAd");
	}

	/// <summary>
	/// Clears the new-level flag, then alternates promotions by level parity: odd levels ask for a
	/// rating, even levels show the interstitial ad.
	/// </summary>
	public void showPromo()
	{
		Game.NewLevel = false;
		if (Game.Level % 2 != 0)
		{
			showRateUs();
		}
		else
		{
			showFullScreenRevmob();
		}
	}

	/// <summary>
	/// Shows the rate prompt at most five times, counting in PlayerPrefs "rateshown"; from the
	/// sixth call on it shows the interstitial ad instead.
	/// </summary>
	public void showRateUs()
	{
		if (!PlayerPrefs.HasKey("rateshown"))
		{
			PlayerPrefs.SetInt("rateshown", 0);
		}
		int rateShown = PlayerPrefs.GetInt("rateshown");
		UnityEngine.Debug.Log("rateshown:" + rateShown);
		if (rateShown < 5)
		{
			coins.play();
			GameObject.Find("ratethisapp").SendMessage("startScreen");
			PlayerPrefs.SetInt("rateshown", rateShown + 1);
		}
		else
		{
			showFullScreenRevmob();
		}
	}

	/// <summary>
	/// Pays a one-time 500 coin reward guarded by the persisted "rateus" flag, which is set to 1
	/// after paying so later calls do nothing.
	/// </summary>
	public void triggerFreeCoinsForRating()
	{
		if (!PlayerPrefs.HasKey("rateus"))
		{
			PlayerPrefs.SetInt("rateus", 0);
		}
		if (PlayerPrefs.GetInt("rateus") == 0)
		{
			// No "autoclose" key, so showNotif reads null, treats it as false and leaves this
			// notification up until dismissed.
			Hash json = new Hash
			{
				{
					"header",
					"Here You Go!"
				},
				{
					"msg",
					"Thanks for rating us!\nHere are your FREE Coins!"
				},
				{
					"sindex",
					0
				},
				{
					"showanim",
					false
				},
				{
					"showbuy",
					false
				},
				{
					"sound",
					string.Empty
				}
			};
			StartCoroutine(showNotif(json));
			coins.play();
			finishBonusTasks(500f);
			PlayerPrefs.SetInt("rateus", 1);
		}
	}

	public void showFullScreenRevmob()
	{
		GameObject.Find("Interstitial Ad").GetComponent("AndroidAdMobBannerInterstitial").SendMessage("ShowBanner");
	}

	/// <summary>
	/// Letterboxes or pillarboxes the main camera to keep the 1.499 reference aspect. At 1024x768,
	/// num = 1.333 / 1.499 ≈ 0.889, giving full width, height 0.889 and y = 0.055. At 1920x1080,
	/// num ≈ 1.186, giving width ≈ 0.843, full height and x ≈ 0.078.
	/// </summary>
	public void startScreen()
	{
		float f = 1.49926794f;
		float f2 = 1f * (float)Screen.width / (float)Screen.height;
		float num = 1f * f2 / f;
		Camera camera = (Camera)GameObject.Find("Main Camera").GetComponent(typeof(Camera));
		Rect rect = default(Rect);
		if (!(num >= 1f))
		{
			rect = camera.rect;
			rect.width = 1f;
			rect.height = num;
			rect.x = 0f;
			rect.y = (1f - num) / 2f;
			camera.rect = rect;
		}
		else
		{
			float num2 = 1f / num;
			rect = camera.rect;
			rect.width = num2;
			rect.height = 1f;
			rect.x = (1f - num2) / 2f;
			rect.y = 0f;
			camera.rect = rect;
		}
	}

	/// <summary>
	/// Builds every achievement row, then for each one loads its saved count, creates a UI item
	/// named after the key and writes its percentage and prize text. Rows whose saved count already
	/// reaches the goal start as "earned". Game.Symbol must hold at least ten entries because
	/// indexes up to 9 are read for names.
	/// </summary>
	public void makeAcheivementTable()
	{
		Hash hash = new Hash();
		hash.Add("ach3a", new object[6]
		{
			"Play 15 Spins!", 
			"Play 15 spins!", 
			250, 
			"Coins", 
			15, 
			-1
		});
		hash.Add("ach3b", new object[6]
		{
			"Play 35 Spins!", 
			"Play 35 spins!", 
			2000, 
			"Coins", 
			35, 
			-1
		});
		hash.Add("ach3c", new object[6]
		{
			"Play 100 Spins!", 
			"Play 100 spins!", 
			5000, 
			"Coins", 
			100, 
			-1
		});
		hash.Add("ach4", new object[6]
		{
			"Play 500 Spins!", 
			"Play 500 spins!", 
			100000, 
			"Coins", 
			500, 
			-1
		});
		hash.Add("ach5", new object[6]
		{
			"Play 1,000 Spins!", 
			"Play 1,000 spins!", 
			500000, 
			"Coins", 
			1000, 
			-1
		});
		hash.Add("ach6", new object[6]
		{
			"Win 20 Times With Any 3 Symbols!", 
			"Match any 3 symbols in a row. Do this 20 Times!", 
			15000, 
			"Coins", 
			20, 
			-1
		});
		hash.Add("ach7", new object[6]
		{
			"Win 5 Times With Any 4 Symbols!", 
			"Match any 4 symbols in a row. Do this 5 Times!", 
			100000, 
			"Coins", 
			5, 
			-1
		});
		hash.Add("ach8", new object[6]
		{
			"Win 2 Times With Any 5 Symbols!", 
			"Match any 5 symbols in a row. Do this 2 Times!", 
			500000, 
			"Coins", 
			2, 
			-1
		});
		// Symbol-specific keys follow "ach_" + symbol name + "_" + match length + "_" + goal;
		// checkForAcheivement rebuilds the same pattern to find them, and column 5 holds the
		// symbol index used for the sprite.
		hash.Add("ach_" + Game.Symbol[0].Name + "_4_4", new object[6]
		{
			"Match 4 '" + Game.Symbol[0].Name + "' Symbols 4 Times!", 
			"Match 4 Of The " + Game.Symbol[0].Name + " Symbols in a row. Do this 4 Times!", 
			100000, 
			"Coins", 
			4, 
			0
		});
		hash.Add("ach_" + Game.Symbol[0].Name + "_4_10", new object[6]
		{
			"Match 4 '" + Game.Symbol[0].Name + "' Symbols 10 Times!", 
			"Match 4 Of The " + Game.Symbol[0].Name + " Symbols in a row. Do this 10 Times!", 
			5000000, 
			"Coins", 
			10, 
			0
		});
		hash.Add("ach_" + Game.Symbol[1].Name + "_4_4", new object[6]
		{
			"Match 4 '" + Game.Symbol[1].Name + "' Symbols 4 Times!", 
			"Match 4 Of The " + Game.Symbol[1].Name + " Symbols in a row. Do this 4 Times!", 
			700000, 
			"Coins", 
			4, 
			1
		});
		hash.Add("ach_" + Game.Symbol[1].Name + "_4_10", new object[6]
		{
			"Match 4 '" + Game.Symbol[1].Name + "' Symbols 10 Times!", 
			"Match 4 Of The " + Game.Symbol[1].Name + " Symbols in a row. Do this 10 Times!", 
			2000000, 
			"Coins", 
			10, 
			1
		});
		hash.Add("ach_" + Game.Symbol[2].Name + "_4_4", new object[6]
		{
			"Match 4 '" + Game.Symbol[2].Name + "' Symbols 4 Times!", 
			"Match 4 Of The " + Game.Symbol[2].Name + " Symbols in a row. Do this 4 Times!", 
			500000, 
			"Coins", 
			4, 
			2
		});
		hash.Add("ach_" + Game.Symbol[2].Name + "_4_10", new object[6]
		{
			"Match 4 '" + Game.Symbol[2].Name + "' Symbols 10 Times!", 
			"Match 4 Of The " + Game.Symbol[2].Name + " Symbols in a row. Do this 10 Times!", 
			1000000, 
			"Coins", 
			10, 
			2
		});
		hash.Add("ach_" + Game.Symbol[3].Name + "_4_4", new object[6]
		{
			"Match 4 '" + Game.Symbol[3].Name + "' Symbols 4 Times!", 
			"Match 4 Of The " + Game.Symbol[3].Name + " Symbols in a row. Do this 4 Times!", 
			400000, 
			"Coins", 
			4, 
			3
		});
		hash.Add("ach_" + Game.Symbol[3].Name + "_4_10", new object[6]
		{
			"Match 4 '" + Game.Symbol[3].Name + "' Symbols 10 Times!", 
			"Match 4 Of The " + Game.Symbol[3].Name + " Symbols in a row. Do this 10 Times!", 
			900000, 
			"Coins", 
			10, 
			3
		});
		hash.Add("ach_" + Game.Symbol[4].Name + "_4_4", new object[6]
		{
			"Match 4 '" + Game.Symbol[4].Name + "' Symbols 4 Times!", 
			"Match 4 Of The " + Game.Symbol[4].Name + " Symbols in a row. Do this 4 Times!", 
			300000, 
			"Coins", 
			4, 
			4
		});
		hash.Add("ach_" + Game.Symbol[4].Name + "_4_10", new object[6]
		{
			"Match 4 '" + Game.Symbol[4].Name + "' Symbols 10 Times!", 
			"Match 4 Of The " + Game.Symbol[4].Name + " Symbols in a row. Do this 10 Times!", 
			800000, 
			"Coins", 
			10, 
			4
		});
		hash.Add("ach_" + Game.Symbol[5].Name + "_4_4", new object[6]
		{
			"Match 4 '" + Game.Symbol[5].Name + "' Symbols 4 Times!", 
			"Match 4 Of The " + Game.Symbol[5].Name + " Symbols in a row. Do this 4 Times!", 
			200000, 
			"Coins", 
			4, 
			5
		});
		hash.Add("ach_" + Game.Symbol[5].Name + "_4_10", new object[6]
		{
			"Match 4 '" + Game.Symbol[5].Name + "' Symbols 10 Times!", 
			"Match 4 Of The " + Game.Symbol[5].Name + " Symbols in a row. Do this 10 Times!", 
			750000, 
			"Coins", 
			10, 
			5
		});
		hash.Add("ach_" + Game.Symbol[9].Name + "_3_10", new object[6]
		{
			"Match 3 '" + Game.Symbol[9].Name + "' Symbols 10 Times!", 
			"Match 3 Of The " + Game.Symbol[9].Name + " Symbols in a row. Do this 10 Times!", 
			5000, 
			"Coins", 
			10, 
			9
		});
		hash.Add("ach_" + Game.Symbol[9].Name + "_3_25", new object[6]
		{
			"Match 3 '" + Game.Symbol[9].Name + "' Symbols 25 Times!", 
			"Match 3 Of The " + Game.Symbol[9].Name + " Symbols in a row. Do this 25 Times!", 
			25000, 
			"Coins", 
			25, 
			9
		});
		hash.Add("ach_" + Game.Symbol[9].Name + "_3_40", new object[6]
		{
			"Match 3 '" + Game.Symbol[9].Name + "' Symbols 40 Times!", 
			"Match 3 Of The " + Game.Symbol[9].Name + " Symbols in a row. Do this 40 Times!", 
			100000, 
			"Coins", 
			40, 
			9
		});
		hash.Add("ach_" + Game.Symbol[9].Name + "_3_100", new object[6]
		{
			"Match 3 '" + Game.Symbol[9].Name + "' Symbols 100 Times!", 
			"Match 3 Of The " + Game.Symbol[9].Name + " Symbols in a row. Do this 100 Times!", 
			500000, 
			"Coins", 
			100, 
			9
		});
		hash.Add("ach_" + Game.Symbol[8].Name + "_3_10", new object[6]
		{
			"Match 3 '" + Game.Symbol[8].Name + "' Symbols 10 Times!", 
			"Match 3 Of The " + Game.Symbol[8].Name + " Symbols in a row. Do this 10 Times!", 
			8000, 
			"Coins", 
			10, 
			8
		});
		hash.Add("ach_" + Game.Symbol[8].Name + "_3_25", new object[6]
		{
			"Match 3 '" + Game.Symbol[8].Name + "' Symbols 25 Times!", 
			"Match 3 Of The " + Game.Symbol[8].Name + " Symbols in a row. Do this 25 Times!", 
			35000, 
			"Coins", 
			25, 
			8
		});
		hash.Add("ach_" + Game.Symbol[8].Name + "_3_40", new object[6]
		{
			"Match 3 '" + Game.Symbol[8].Name + "' Symbols 40 Times!", 
			"Match 3 Of The " + Game.Symbol[8].Name + " Symbols in a row. Do this 40 Times!", 
			200000, 
			"Coins", 
			40, 
			8
		});
		hash.Add("ach_" + Game.Symbol[8].Name + "_3_100", new object[6]
		{
			"Match 3 '" + Game.Symbol[8].Name + "' Symbols 100 Times!", 
			"Match 3 Of The " + Game.Symbol[8].Name + " Symbols in a row. Do this 100 Times!", 
			600000, 
			"Coins", 
			100, 
			8
		});
		hash.Add("ach_" + Game.Symbol[9].Name + "_5_5", new object[6]
		{
			"Match 5 '" + Game.Symbol[9].Name + "' Symbols 5 Times!", 
			"Match 5 Of The " + Game.Symbol[9].Name + " Symbols in a row. Do this 5 Times!", 
			500000, 
			"Coins", 
			5, 
			9
		});
		hash.Add("ach_" + Game.Symbol[8].Name + "_5_5", new object[6]
		{
			"Match 5 '" + Game.Symbol[8].Name + "' Symbols 5 Times!", 
			"Match 5 Of The " + Game.Symbol[8].Name + " Symbols in a row. Do this 5 Times!", 
			750000, 
			"Coins", 
			5, 
			8
		});
		achtable = hash;
		UnityEngine.Debug.Log("achtable size:" + achtable.Count);
		// Every item gets the same y; UITable.Reposition after the loop lays the children out.
		int y = -4;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(achtable);
		while (enumerator.MoveNext())
		{
			DictionaryEntry dictionaryEntry = (DictionaryEntry)enumerator.Current;
			object key = dictionaryEntry.Key;
			UnityRuntimeServices.Update(enumerator, dictionaryEntry);
			// Every row starts active and is switched to earned below if its stored count already
			// meets the goal.
			achstate[key] = "active";
			int count = 0;
			if (PlayerPrefs.HasKey((string)RuntimeServices.Coerce(key, typeof(string))))
			{
				count = PlayerPrefs.GetInt((string)RuntimeServices.Coerce(key, typeof(string)));
			}
			achcount[key] = count;
			// The stored object[] row is coerced to a UnityScript Array before its columns are
			// read by index.
			UnityScript.Lang.Array array = (UnityScript.Lang.Array)RuntimeServices.Coerce(dictionaryEntry.Value, typeof(UnityScript.Lang.Array));
			UnityRuntimeServices.Update(enumerator, dictionaryEntry);
			object title = array[0];
			object description = array[1];
			object prize = array[2];
			object unit = array[3];
			object goal = array[4];
			GameObject gameObject = generateAchItem(key, y);
			// calc_ach rounds 100 * count / goal, e.g. goal 15 with count 7 gives round(46.67) =
			// 47; anything at or above 100 is clamped to 100.
			float percent = calc_ach(RuntimeServices.UnboxSingle(goal), count);
			if (!(percent < 100f))
			{
				percent = 100f;
				achstate[key] = "earned";
			}
			((UILabel)gameObject.transform.Find("Label - Title").GetComponent(typeof(UILabel))).text = "[[FF6333]" + percent + "%[-]] " + title;
			((UILabel)gameObject.transform.Find("Tween/Label - Description").GetComponent(typeof(UILabel))).text = description + "\n[FFFF66]Prize:[-] " + prize + " " + unit;
		}
		((UITable)GameObject.Find("AcheivementTable").GetComponent(typeof(UITable))).Reposition();
	}

	/// <summary>
	/// Waits until the current spin's animation has finished before opening the bonus selection
	/// slider.
	/// </summary>
	public IEnumerator callBonusSelectSlider()
	{
		yield return StartCoroutine(WaitForAnimation());
		GameObject.Find("BonusSelect").SendMessage("startSlider");
	}

	/// <summary>
	/// Counts one event toward an active achievement, saves the new count, and decides its next
	/// step. Reaching 100% starts a payout, reaching 50% for the first time starts a reminder, and
	/// during a bonus the count still rises but neither popup fires.
	/// </summary>
	public void updateAchRow(object achname)
	{
		if (RuntimeServices.EqualityOperator(achstate[achname], "active"))
		{
			bool inBonus = false;
			if (Game.CurrentBonus > -1)
			{
				inBonus = true;
			}
			int count = RuntimeServices.UnboxInt32(achcount[achname]);
			// The count is saved before any threshold check, so progress is kept even when the
			// popup is skipped during a bonus.
			count++;
			achcount[achname] = count;
			PlayerPrefs.SetInt((string)RuntimeServices.Coerce(achname, typeof(string)), count);
			UnityScript.Lang.Array array = (UnityScript.Lang.Array)RuntimeServices.Coerce(achtable[achname], typeof(UnityScript.Lang.Array));
			object title = array[0];
			int goal = RuntimeServices.UnboxInt32(array[4]);
			float percent = calc_ach(goal, count);
			// State stays "active" until triggerAchWin finishes its wait, so repeated calls before
			// then can start more payout coroutines; triggerAchWin rechecks the state, so only the
			// first one pays.
			if (!(percent < 100f) && RuntimeServices.EqualityOperator(achstate[achname], "active") && !inBonus)
			{
				percent = 100f;
				StartCoroutine(triggerAchWin(achname));
			}
			else if (!(percent < 50f) && !RuntimeServices.EqualityOperator(achremind[achname], 1) && !inBonus)
			{
				UnityEngine.Debug.Log("$$$$$$$$$$ YOU ARE ALMOST THERE!!! ------------------ " + title);
				achremind[achname] = 1;
				int toGo = goal - count;
				if (Game.AutoPlay.Active)
				{
					Game.AutoPlay.Stop();
				}
				StartCoroutine(triggerAchRemind(achname, toGo));
			}
		}
	}

	/// <summary>
	/// Refreshes the title label of every achievement row, finding each UI item by the name
	/// generateAchItem gave it. Color shows progress: orange below 50%, yellow from 50%, green at
	/// 100%.
	/// </summary>
	public void updateAcheivementTable()
	{
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(achtable);
		while (enumerator.MoveNext())
		{
			DictionaryEntry dictionaryEntry = (DictionaryEntry)enumerator.Current;
			object key = dictionaryEntry.Key;
			UnityRuntimeServices.Update(enumerator, dictionaryEntry);
			UnityEngine.Debug.Log("achname:" + key);
			if (RuntimeServices.EqualityOperator(achstate[key], "active") || RuntimeServices.EqualityOperator(achstate[key], "earned"))
			{
				int count = RuntimeServices.UnboxInt32(achcount[key]);
				GameObject gameObject = GameObject.Find((string)RuntimeServices.Coerce(key, typeof(string)));
				UnityScript.Lang.Array array = (UnityScript.Lang.Array)RuntimeServices.Coerce(achtable[key], typeof(UnityScript.Lang.Array));
				object title = array[0];
				object goal = array[4];
				UnityEngine.Debug.Log("Goal:" + goal + " Metric:" + count);
				float percent = calc_ach(RuntimeServices.UnboxSingle(goal), count);
				string color = "FF6333";
				if (!(percent < 50f))
				{
					color = "FFFF66";
				}
				if (!(percent < 100f))
				{
					percent = 100f;
					color = "00FF00";
				}
				((UILabel)gameObject.transform.Find("Label - Title").GetComponent(typeof(UILabel))).text = "[[" + color + "]" + percent + "%[-]] " + title;
				UnityEngine.Debug.Log("Update ach " + key + " for value:[[" + color + "]" + percent + "%[-]] " + title);
			}
		}
	}

	/// <summary>
	/// Waits for the spin animation before filling and sliding in the reminder frame, and skips
	/// everything if the achievement stopped being active during the wait.
	/// </summary>
	public IEnumerator triggerAchRemind(object achname, int toGo)
	{
		yield return StartCoroutine(WaitForAnimation());
		if (RuntimeServices.EqualityOperator(achstate[achname], "active"))
		{
			UnityScript.Lang.Array array = (UnityScript.Lang.Array)RuntimeServices.Coerce(achtable[achname], typeof(UnityScript.Lang.Array));
			((TextMesh)GameObject.Find("ach_remind_frame/textholder/nhead").GetComponent(typeof(TextMesh))).text = "Only " + toGo + " To Go! ";
			TextMesh textMesh = (TextMesh)GameObject.Find("ach_remind_frame/textholder/ntext").GetComponent(typeof(TextMesh));
			textMesh.text = (string)RuntimeServices.Coerce(array[0], typeof(string));
			StartCoroutine(showAchRemindNotif(string.Empty));
			updateAchSprite(RuntimeServices.UnboxInt32(array[5]), "ach_remind_symbol");
			if (Game.AutoPlay.Active)
			{
				Game.AutoPlay.Stop();
			}
		}
	}

	/// <summary>
	/// Pays an achievement once. After waiting for the spin animation it rechecks the state, marks
	/// the row earned, shows the win frame and credits the prize through finishBonusTasks.
	/// </summary>
	public IEnumerator triggerAchWin(object achname)
	{
		yield return StartCoroutine(WaitForAnimation());
		if (RuntimeServices.EqualityOperator(achstate[achname], "active"))
		{
			UnityScript.Lang.Array array = (UnityScript.Lang.Array)RuntimeServices.Coerce(achtable[achname], typeof(UnityScript.Lang.Array));
			object prize = array[2];
			object unit = array[3];
			achstate[achname] = "earned";
			UnityEngine.Debug.Log("Pay " + unit + " in the amount of:" + prize);
			((TextMesh)GameObject.Find("ach_frame/textholder/nhead").GetComponent(typeof(TextMesh))).text = "You Won " + prize + " " + unit + " for:";
			TextMesh textMesh = (TextMesh)GameObject.Find("ach_frame/textholder/ntext").GetComponent(typeof(TextMesh));
			textMesh.text = (string)RuntimeServices.Coerce(array[0], typeof(string));
			StartCoroutine(showAchNotif(string.Empty));
			updateAchSprite(RuntimeServices.UnboxInt32(array[5]), "ach_symbol");
			if (Game.AutoPlay.Active)
			{
				Game.AutoPlay.Stop();
			}
			finishBonusTasks(RuntimeServices.UnboxSingle(prize));
		}
	}

	/// <summary>
	/// Index -1 marks rows with no symbol (the spin and any-symbol rows), which keep whatever
	/// sprite the frame already shows.
	/// </summary>
	public void updateAchSprite(int i, string ach_symbol)
	{
		if (i != -1)
		{
			((SpriteRenderer)GameObject.Find(ach_symbol).GetComponent(typeof(SpriteRenderer))).sprite = SymbolSprites[i];
		}
	}

	/// <summary>
	/// Percent of goal reached, rounded to a whole number; for goal 35 and metric 18 this is
	/// round(51.43) = 51.
	/// </summary>
	public float calc_ach(float goal, float metric)
	{
		return Mathf.Round(100 * metric / goal);
	}

	/// <summary>
	/// Takes a match report with "name" (the symbol name) and "count" (how many in a row). Counts
	/// 3, 4 and 5 advance the any-symbol rows ach6, ach7 and ach8, and the symbol's own rows
	/// matching that length advance too.
	/// </summary>
	public void checkForAcheivement(Hashtable eobj)
	{
		object obj = eobj["name"];
		object obj2 = eobj["count"];
		UnityEngine.Debug.Log("In checkForAcheivement...name=" + obj + " count=" + obj2);
		if (RuntimeServices.EqualityOperator(obj2, 3))
		{
			((theGame)GameObject.Find("MainGameObject").GetComponent(typeof(theGame))).SendMessage("updateAchRow", "ach6");
		}
		if (RuntimeServices.EqualityOperator(obj2, 4))
		{
			((theGame)GameObject.Find("MainGameObject").GetComponent(typeof(theGame))).SendMessage("updateAchRow", "ach7");
		}
		if (RuntimeServices.EqualityOperator(obj2, 5))
		{
			((theGame)GameObject.Find("MainGameObject").GetComponent(typeof(theGame))).SendMessage("updateAchRow", "ach8");
		}
		string text = "ach_" + obj;
		// Looking up a key not in the table returns null, so symbols without a row of this
		// pattern, such as a 4-match row for symbols 8 or 9, are skipped.
		if (!RuntimeServices.EqualityOperator(achtable[text + "_4_4"], null) && RuntimeServices.EqualityOperator(obj2, 4))
		{
			updateAchRow(text + "_4_4");
		}
		if (!RuntimeServices.EqualityOperator(achtable[text + "_4_10"], null) && RuntimeServices.EqualityOperator(obj2, 4))
		{
			updateAchRow(text + "_4_10");
		}
		if (!RuntimeServices.EqualityOperator(achtable[text + "_3_10"], null) && RuntimeServices.EqualityOperator(obj2, 3))
		{
			updateAchRow(text + "_3_10");
		}
		if (!RuntimeServices.EqualityOperator(achtable[text + "_3_25"], null) && RuntimeServices.EqualityOperator(obj2, 3))
		{
			updateAchRow(text + "_3_25");
		}
		if (!RuntimeServices.EqualityOperator(achtable[text + "_3_40"], null) && RuntimeServices.EqualityOperator(obj2, 3))
		{
			updateAchRow(text + "_3_40");
		}
		if (!RuntimeServices.EqualityOperator(achtable[text + "_3_100"], null) && RuntimeServices.EqualityOperator(obj2, 3))
		{
			updateAchRow(text + "_3_100");
		}
		if (!RuntimeServices.EqualityOperator(achtable[text + "_5_5"], null) && RuntimeServices.EqualityOperator(obj2, 5))
		{
			updateAchRow(text + "_5_5");
		}
	}

	/// <summary>
	/// Puts the game into its running state and gives each of the five reels a random stop;
	/// Random.Range with ints excludes the upper bound, so the index always lies within the reel's
	/// symbol list.
	/// </summary>
	public void gameStart()
	{
		Game.State = 1;
		Game.ConsecutiveDaysOpened = 2;
		Game.setUserSettings();
		if (Game.Level == 0)
		{
			Game.UpdateLevel();
		}
		for (int i = 0; i < 5; i++)
		{
			Game.Reel[i].Stop(UnityEngine.Random.Range(0, Game.Reel[i].Symbol.length));
		}
	}

	/// <summary>
	/// Instantiates the achievement item prefab under the table and names it after the key, which
	/// updateAcheivementTable later relies on to find it by name.
	/// </summary>
	public GameObject generateAchItem(object name, object y)
	{
		GameObject gameObject = NGUITools.AddChild(GameObject.Find("AcheivementTable"), emptyAchItem);
		gameObject.name = (string)RuntimeServices.Coerce(name, typeof(string));
		Vector3 position = gameObject.transform.position;
		position.y = RuntimeServices.UnboxSingle(y);
		gameObject.transform.position = position;
		return gameObject;
	}

	/// <summary>
	/// With show true it pops the big-win sprite in from zero scale with an elastic bounce, fades
	/// it out, and after three seconds moves it to x 0; with show false it only shrinks it away
	/// over one second.
	/// </summary>
	public IEnumerator showBigWin(bool show)
	{
		GameObject bigwin = GameObject.Find("bigwin");
		((SpriteRenderer)bigwin.GetComponent(typeof(SpriteRenderer))).enabled = true;
		if (show)
		{
			GameObject target = bigwin.gameObject;
			Hash hash = new Hash();
			hash.Add("x", 0f);
			hash.Add("y", 0f);
			hash.Add("z", 0f);
			hash.Add("time", 0f);
			iTween.ScaleTo(target, hash);
			GameObject target2 = bigwin.gameObject;
			Hash hash2 = new Hash();
			hash2.Add("alpha", 1);
			hash2.Add("delay", 0.1f);
			iTween.FadeTo(target2, hash2);
			yield return new WaitForSeconds(1f);
			GameObject target3 = bigwin.gameObject;
			Hash hash3 = new Hash();
			hash3.Add("x", 1f);
			hash3.Add("y", 1f);
			hash3.Add("z", 1f);
			hash3.Add("time", 2f);
			hash3.Add("easetype", iTween.EaseType.easeOutElastic);
			iTween.ScaleTo(target3, hash3);
			GameObject target4 = bigwin.gameObject;
			Hash hash4 = new Hash();
			hash4.Add("alpha", 0);
			hash4.Add("delay", 1);
			iTween.FadeTo(target4, hash4);
			yield return new WaitForSeconds(2f);
			Vector3 position = bigwin.transform.position;
			position.x = 0;
			bigwin.transform.position = position;
		}
		else
		{
			GameObject target5 = bigwin.gameObject;
			Hash hash5 = new Hash();
			hash5.Add("x", 0f);
			hash5.Add("y", 0f);
			hash5.Add("z", 0f);
			hash5.Add("time", 1f);
			hash5.Add("easetype", iTween.EaseType.easeInBack);
			iTween.ScaleTo(target5, hash5);
		}
	}

	/// <summary>
	/// Same pop-in and fade sequence as showBigWin for the achievement sprite, moving it to x 0
	/// first instead of after, and without a final wait.
	/// </summary>
	public IEnumerator showWinAcheivement(bool show)
	{
		GameObject winach = GameObject.Find("win_acheivement");
		if (show)
		{
			Vector3 position = winach.transform.position;
			position.x = 0;
			winach.transform.position = position;
			GameObject target = winach.gameObject;
			Hash hash = new Hash();
			hash.Add("x", 0f);
			hash.Add("y", 0f);
			hash.Add("z", 0f);
			hash.Add("time", 0f);
			iTween.ScaleTo(target, hash);
			GameObject target2 = winach.gameObject;
			Hash hash2 = new Hash();
			hash2.Add("alpha", 1);
			hash2.Add("delay", 0);
			iTween.FadeTo(target2, hash2);
			yield return new WaitForSeconds(1f);
			GameObject target3 = winach.gameObject;
			Hash hash3 = new Hash();
			hash3.Add("x", 1f);
			hash3.Add("y", 1f);
			hash3.Add("z", 1f);
			hash3.Add("time", 2f);
			hash3.Add("easetype", iTween.EaseType.easeOutElastic);
			iTween.ScaleTo(target3, hash3);
			GameObject target4 = winach.gameObject;
			Hash hash4 = new Hash();
			hash4.Add("alpha", 0);
			hash4.Add("delay", 1);
			iTween.FadeTo(target4, hash4);
		}
		else
		{
			GameObject target5 = winach.gameObject;
			Hash hash5 = new Hash();
			hash5.Add("x", 0f);
			hash5.Add("y", 0f);
			hash5.Add("z", 0f);
			hash5.Add("time", 1f);
			hash5.Add("easetype", iTween.EaseType.easeInBack);
			iTween.ScaleTo(target5, hash5);
		}
	}

	/// <summary>
	/// Stops whatever this object's AudioSource is playing so the new clip starts from the
	/// beginning.
	/// </summary>
	public void playthis(object soundclip)
	{
		if (audio.isPlaying)
		{
			audio.Stop();
		}
		audio.clip = (AudioClip)RuntimeServices.Coerce(soundclip, typeof(AudioClip));
		audio.Play();
	}

	public void playFromClass(string sobj)
	{
	}

	/// <summary>
	/// Binds each named sound to a fixed slot in mySounds; bubble and beep2 both use slot 3.
	/// </summary>
	public void initSounds()
	{
		spinsound = new mysoundobj("spinsound", mySounds[0]);
		casinostart = new mysoundobj("casinostart", mySounds[1]);
		winsound = new mysoundobj("winsound", mySounds[7]);
		pullsound = new mysoundobj("pullsound", mySounds[11]);
		spinstop = new mysoundobj("spinstop", mySounds[13]);
		cheer = new mysoundobj("cheer", mySounds[6]);
		sclose = new mysoundobj("sclose", mySounds[10]);
		bubble = new mysoundobj("bubble", mySounds[3]);
		arpeg1 = new mysoundobj("arpeg1", mySounds[9]);
		coins = new mysoundobj("coins", mySounds[5]);
		button = new mysoundobj("button", mySounds[12]);
		coinin = new mysoundobj("coinin", mySounds[8]);
		beep2 = new mysoundobj("beep2", mySounds[3]);
		beep3 = new mysoundobj("beep3", mySounds[2]);
	}

	/// <summary>
	/// Shows the shared notification panel from a Hash with keys header, msg, sindex, showanim,
	/// showbuy, sound and optionally autoclose. It waits for the spin animation, fills the text,
	/// shrinks the parts to zero, slides the panel to y 0.5, then grows them back in.
	/// </summary>
	public IEnumerator showNotif(Hashtable eobj)
	{
		yield return StartCoroutine(WaitForAnimation());
		object header = eobj["header"];
		string text = (string)RuntimeServices.Coerce(eobj["msg"], typeof(string));
		object spriteIndex = eobj["sindex"];
		object showspark = eobj["showanim"];
		object showbuy = eobj["showbuy"];
		object sound = eobj["sound"];
		object autoclose = eobj["autoclose"];
		anyNotificationsOnScreen = true;
		GameObject notif = GameObject.Find("notification");
		notif.SendMessage("updateNSprite", spriteIndex);
		Vector3 myPosition = notif.transform.position;
		yield return new WaitForSeconds(0.5f);
		GameObject ntext = GameObject.Find("notification/textholder/ntext");
		UnityEngine.Debug.Log("Message Length:" + text.Split('\n').Length);
		// Messages with five or more lines use a smaller character size to fit the panel.
		if (text.Split('\n').Length >= 5)
		{
			((TextMesh)ntext.GetComponent(typeof(TextMesh))).characterSize = 0.21f;
		}
		else
		{
			((TextMesh)ntext.GetComponent(typeof(TextMesh))).characterSize = 0.25f;
		}
		((TextMesh)ntext.GetComponent(typeof(TextMesh))).text = text;
		GameObject nhead = GameObject.Find("notification/textholder/nhead");
		TextMesh textMesh = (TextMesh)nhead.GetComponent(typeof(TextMesh));
		textMesh.text = (string)RuntimeServices.Coerce(header, typeof(string));
		Transform button = notif.transform.Find("buybutton");
		GameObject target = button.gameObject;
		Hash hash = new Hash();
		hash.Add("x", 0f);
		hash.Add("y", 0f);
		hash.Add("z", 0f);
		hash.Add("time", 0f);
		iTween.ScaleTo(target, hash);
		Transform textholder = notif.transform.Find("textholder");
		GameObject target2 = textholder.gameObject;
		Hash hash2 = new Hash();
		hash2.Add("x", 0f);
		hash2.Add("y", 0f);
		hash2.Add("z", 0f);
		hash2.Add("time", 0f);
		iTween.ScaleTo(target2, hash2);
		Transform nsprite = notif.transform.Find("nsprite");
		GameObject target3 = nsprite.gameObject;
		Hash hash3 = new Hash();
		hash3.Add("x", 0f);
		hash3.Add("y", 0f);
		hash3.Add("z", 0f);
		hash3.Add("time", 0f);
		iTween.ScaleTo(target3, hash3);
		GameObject target4 = notif.gameObject;
		Hash hash4 = new Hash();
		hash4.Add("x", myPosition.x);
		hash4.Add("y", 0.5f);
		hash4.Add("z", myPosition.z);
		hash4.Add("time", 1f);
		hash4.Add("easetype", iTween.EaseType.easeInOutBack);
		iTween.MoveTo(target4, hash4);
		if (RuntimeServices.EqualityOperator(sound, "congrats"))
		{
			cheer.play();
		}
		if (RuntimeServices.EqualityOperator(sound, "coins"))
		{
			coins.play();
		}
		yield return new WaitForSeconds(0.9f);
		GameObject target5 = textholder.gameObject;
		Hash hash5 = new Hash();
		hash5.Add("x", 1f);
		hash5.Add("y", 1f);
		hash5.Add("z", 0f);
		hash5.Add("time", 0.75f);
		hash5.Add("easetype", iTween.EaseType.easeOutBack);
		iTween.ScaleTo(target5, hash5);
		StartCoroutine(doScaleAnim(nsprite.gameObject));
		// UnboxBoolean needs an actual boolean, so every caller must supply "showanim"; each call
		// in this file does.
		showSparkles(RuntimeServices.UnboxBoolean(showspark));
		if (RuntimeServices.ToBool(showbuy))
		{
			StartCoroutine(doScaleAnim(button.gameObject));
		}
		// A missing "autoclose" key reads as null, which ToBool treats as false, leaving the panel
		// open for the player to close.
		if (RuntimeServices.ToBool(autoclose))
		{
			yield return new WaitForSeconds(notifTime);
			((notification)GameObject.Find("notification").GetComponent(typeof(notification))).SendMessage("hideNotif");
			anyNotificationsOnScreen = false;
		}
	}

	/// <summary>
	/// Slides the reminder frame to x 0 after half a second, shows the banner ad, and registers the
	/// frame as the open dialog so Escape closes it.
	/// </summary>
	public IEnumerator showAchRemindNotif(string m)
	{
		GameObject notif = GameObject.Find("ach_remind_frame");
		Vector3 myPosition = notif.transform.position;
		yield return new WaitForSeconds(0.5f);
		GameObject target = notif.gameObject;
		Hash hash = new Hash();
		hash.Add("x", 0);
		hash.Add("y", myPosition.y);
		hash.Add("z", myPosition.z);
		hash.Add("time", 1f);
		hash.Add("easetype", iTween.EaseType.easeInOutBack);
		iTween.MoveTo(target, hash);
		GameObject.Find("bannerAd").GetComponent("AdsDemo").SendMessage("showAd");
		setVisibleDiag("ach_remind_frame");
	}

	/// <summary>
	/// Same as showAchRemindNotif but for the achievement-won frame.
	/// </summary>
	public IEnumerator showAchNotif(string m)
	{
		GameObject notif = GameObject.Find("ach_frame");
		Vector3 myPosition = notif.transform.position;
		yield return new WaitForSeconds(0.5f);
		GameObject target = notif.gameObject;
		Hash hash = new Hash();
		hash.Add("x", 0);
		hash.Add("y", myPosition.y);
		hash.Add("z", myPosition.z);
		hash.Add("time", 1f);
		hash.Add("easetype", iTween.EaseType.easeInOutBack);
		iTween.MoveTo(target, hash);
		GameObject.Find("bannerAd").GetComponent("AdsDemo").SendMessage("showAd");
		setVisibleDiag("ach_frame");
	}

	/// <summary>
	/// Delays 0.7 seconds, then bounces the object back to full x and y scale from the zero scale
	/// showNotif gave it.
	/// </summary>
	public IEnumerator doScaleAnim(GameObject g)
	{
		yield return new WaitForSeconds(0.7f);
		GameObject target = g.gameObject;
		Hash hash = new Hash();
		hash.Add("x", 1f);
		hash.Add("y", 1f);
		hash.Add("z", 0f);
		hash.Add("time", 1.5f);
		hash.Add("easetype", iTween.EaseType.easeOutElastic);
		iTween.ScaleTo(target, hash);
	}

	/// <summary>
	/// Every press stops autoplay and marks the spin animation complete before the buttonsActive
	/// gate is checked. So even a locked-out tap ends autoplay, releases any WaitForAnimation and
	/// stops doWinAnim after its current payline.
	/// </summary>
	public void buttonHandler(object bn)
	{
		if (Game.AutoPlay.Active)
		{
			Game.AutoPlay.Stop();
		}
		if (!Game.spinAnimationComplete)
		{
			Game.spinAnimationComplete = true;
		}
		if (!buttonsActive)
		{
			return;
		}
		// bn is the button's name; names not listed here do nothing.
		object obj = bn;
		if (RuntimeServices.EqualityOperator(obj, "Spin"))
		{
			// The spin buttons are ignored while the reels are still spinning, so a spin cannot
			// start twice.
			if (!Game.IsSpinning)
			{
				button.play();
				pullsound.play();
				StartCoroutine(gamePlay());
			}
		}
		else if (RuntimeServices.EqualityOperator(obj, "BetMax"))
		{
			if (!Game.IsSpinning)
			{
				button.play();
				pullsound.play();
				Game.BetMax();
				StartCoroutine(gamePlay());
			}
		}
		else if (RuntimeServices.EqualityOperator(obj, "AutoPlay"))
		{
			if (Game.AutoPlay.Active)
			{
				Game.AutoPlay.Stop();
			}
			else if (!Game.IsSpinning)
			{
				button.play();
				pullsound.play();
				Game.AutoPlay.Accept();
				StartCoroutine(gamePlay());
			}
		}
		else if (RuntimeServices.EqualityOperator(obj, "BetDown"))
		{
			button.play();
			Game.DecreaseCoins();
		}
		else if (RuntimeServices.EqualityOperator(obj, "BetUp"))
		{
			button.play();
			coinin.play();
			Game.IncreaseCoins();
		}
		else if (RuntimeServices.EqualityOperator(obj, "LineDown"))
		{
			button.play();
			Game.DecreaseLines();
		}
		else if (RuntimeServices.EqualityOperator(obj, "LineUp"))
		{
			button.play();
			Game.IncreaseLines();
		}
		else if (RuntimeServices.EqualityOperator(obj, "BonusTimer"))
		{
			checkTimer();
		}
		else if (RuntimeServices.EqualityOperator(obj, "MoreCoins"))
		{
			beep2.play();
			coins.play();
			// Locked until the coins dialog closes and resetVisibleDiag turns input back on.
			buttonsActive = false;
			showNotifBeforeCoins();
			GameObject.Find("getcoins").SendMessage("startScreen");
		}
		else if (RuntimeServices.EqualityOperator(obj, "ViewPayout"))
		{
			beep2.play();
			buttonsActive = false;
			GameObject.Find("PaytableSlider").SendMessage("startSlider");
			GameObject.Find("bannerAd").GetComponent("AdsDemo").SendMessage("showAd");
		}
		else if (RuntimeServices.EqualityOperator(obj, "buybutton"))
		{
			GameObject.Find("getcoins").SendMessage("startScreen");
		}
		else if (RuntimeServices.EqualityOperator(obj, "Options"))
		{
			showAchTable();
		}
	}

	public void showNotifBeforeCoins()
	{
		GameObject.Find("bannerAd").GetComponent("AdsDemo").SendMessage("showAd");
		Hash json = new Hash
		{
			{
				"header",
				"FREE Coins"
			},
			{
				"msg",
				"During the Launch of our\nNew Game, All Coins Are\nFree! Good Luck!"
			},
			{
				"sindex",
				0
			},
			{
				"showanim",
				false
			},
			{
				"showbuy",
				false
			},
			{
				"sound",
				"coins"
			}
		};
		StartCoroutine(showNotif(json));
	}

	/// <summary>
	/// Starts the timer bonus only when the timer's label reads exactly "00:00:00", and asks that
	/// timer to restart; otherwise it shows a wait notice. Input stays locked until the opened
	/// dialog or notification is closed.
	/// </summary>
	public void checkTimer()
	{
		beep2.play();
		buttonsActive = false;
		string text = ((TextMesh)GameObject.Find("bonustimer").GetComponent(typeof(TextMesh))).text;
		if (text == "00:00:00")
		{
			Game.showBonusSelect("Please enjoy the\nTimer Bonus Play!");
			((timer)GameObject.Find("bonustimer").GetComponent(typeof(timer))).resetTimer = true;
		}
		else
		{
			UnityEngine.Debug.Log("Please wait until the bonus timer reaches zero seconds.");
			Hash json = new Hash
			{
				{
					"header",
					"Almost There!"
				},
				{
					"msg",
					"Please wait until\nthe bonus timer reaches\nzero seconds."
				},
				{
					"sindex",
					0
				},
				{
					"showanim",
					false
				},
				{
					"showbuy",
					false
				},
				{
					"sound",
					string.Empty
				}
			};
			StartCoroutine(showNotif(json));
		}
	}

	/// <summary>
	/// Refreshes the percentages, saves the Draggable panel's resting position, then slides the
	/// panel to the UI root's y and registers it as the open dialog.
	/// </summary>
	public void showAchTable()
	{
		updateAcheivementTable();
		GameObject gameObject = GameObject.Find("UI Root (2D)");
		Vector3 position = gameObject.transform.position;
		UnityEngine.Debug.Log("y pos:" + achpanelPosition.y);
		buttonsActive = false;
		Transform transform = gameObject.transform.Find("Draggable");
		// Saved each time the table opens so hideAchTable returns the panel to where it rested.
		achpanelPosition = transform.transform.position;
		UnityEngine.Debug.Log("drag y:" + transform.transform.position.y);
		GameObject target = transform.gameObject;
		Hash hash = new Hash();
		hash.Add("x", 0);
		hash.Add("y", position.y);
		hash.Add("z", achpanelPosition.z);
		hash.Add("time", 1f);
		hash.Add("easetype", iTween.EaseType.easeInOutBack);
		iTween.MoveTo(target, hash);
		setVisibleDiag("achtable");
	}

	/// <summary>
	/// Slides the panel back to the saved position and, once the one-second move ends, re-enables
	/// input and clears the dialog record.
	/// </summary>
	public IEnumerator hideAchTable()
	{
		UnityEngine.Debug.Log("In hideAchTable...");
		GameObject achpanel = GameObject.Find("UI Root (2D)");
		Transform drag = achpanel.transform.Find("Draggable");
		GameObject target = drag.gameObject;
		Hash hash = new Hash();
		hash.Add("x", 0);
		hash.Add("y", achpanelPosition.y);
		hash.Add("z", achpanelPosition.z);
		hash.Add("time", 1f);
		hash.Add("easetype", iTween.EaseType.easeInOutBack);
		iTween.MoveTo(target, hash);
		yield return new WaitForSeconds(1f);
		buttonsActive = true;
		resetVisibleDiag();
	}

	/// <summary>
	/// Runs one spin from start to finish. It checks the wager, locks input, resets the display and
	/// spins, waits for the win animation, then updates spin achievements, free-spin notices and
	/// level before chaining the next spin through checkForAutoOrBonus.
	/// </summary>
	public IEnumerator gamePlay()
	{
		// The wager is Coins * Lines, e.g. 5 coins on 20 lines needs a balance of at least 100;
		// otherwise a notification with a buy button appears and the spin is abandoned.
		if (!(Game.Coins * Game.Lines <= Game.Balance))
		{
			string header = "Balance:";
			string msg = Game.Balance + " Coins\nNot enough credits!";
			Hash json = new Hash
			{
				{
					"header",
					header
				},
				{
					"msg",
					msg
				},
				{
					"sindex",
					1
				},
				{
					"showanim",
					false
				},
				{
					"showbuy",
					true
				},
				{
					"sound",
					"coins"
				}
			};
			StartCoroutine(showNotif(json));
			buttonsActive = true;
			yield break;
		}
		buttonsActive = false;
		showAnimFrame(a: false);
		showParticles(a: false, new Vector3(0f, 0f, 0f));
		Game.IsSpinning = true;
		Game.spinAnimationComplete = false;
		// Outside a bonus the last win is cleared each spin; during bonus spins it carries over,
		// so the total free-spin message reports winnings across the bonus.
		if (Game.CurrentBonus == -1)
		{
			Game.LastWin = 0;
		}
		UpdateText();
		Game.Play();
		Game.SpinReels();
		// Resumes only when Game.spinAnimationComplete is set, either at the end of doWinAnim or
		// by any button press.
		yield return StartCoroutine(WaitForAnimation());
		if (Game.CurrentBonus == -1)
		{
			updateAchRow("ach3a");
			updateAchRow("ach3b");
			updateAchRow("ach3c");
			updateAchRow("ach4");
			updateAchRow("ach5");
			UnityEngine.Debug.Log("Update Spin acheivements...");
		}
		if (Game.ShowStartFreeSpinNotif)
		{
			showFreeSpinNotif("You won " + Game.Bonus[Game.CurrentBonus].FreeSpins + " FREE Spins\nWith a " + Game.BonusMult + " Multiplier!", autohide: true);
			yield return new WaitForSeconds(delayFreeSpinStart);
		}
		if (Game.ShowFreeSpinNotif)
		{
			showFreeSpinNotif("Total FREE Spin WIn:\n" + Game.LastWin + " Coins!", autohide: false);
		}
		// A level-up happens only outside a bonus, and it stops autoplay first.
		if (!(Game.GameProgress < (float)Game.NextLevel) && Game.CurrentBonus == -1)
		{
			if (Game.AutoPlay.Active)
			{
				Game.AutoPlay.Stop();
			}
			Game.UpdateLevel();
		}
		// Input stays locked during bonus spins, autoplay and open notifications; those paths
		// unlock it when they end.
		if (Game.CurrentBonus == -1 && !Game.AutoPlay.Active && !anyNotificationsOnScreen)
		{
			buttonsActive = true;
			UnityEngine.Debug.Log("turning buttons back on...1065");
		}
		checkForAutoOrBonus();
	}

	/// <summary>
	/// Shows a free-spin message through Game and consumes both one-shot free-spin flags so the
	/// same message is not raised on the next spin.
	/// </summary>
	public void showFreeSpinNotif(object m, object autohide)
	{
		Game.triggerNotif(m, autohide);
		buttonsActive = false;
		anyNotificationsOnScreen = true;
		if (Game.ShowFreeSpinNotif)
		{
			Game.ShowFreeSpinNotif = false;
		}
		if (Game.ShowStartFreeSpinNotif)
		{
			Game.ShowStartFreeSpinNotif = false;
		}
	}

	/// <summary>
	/// Continues a bonus run; unlike checkAutoPlay it starts the next spin even if a notification
	/// is on screen.
	/// </summary>
	public IEnumerator delayGamePlay()
	{
		UnityEngine.Debug.Log("In delay game play....");
		if (!scipAnim)
		{
			yield return new WaitForSeconds(autoPlayDelaySpin);
		}
		UnityEngine.Debug.Log("Now go to gamePlay...");
		StartCoroutine(gamePlay());
	}

	/// <summary>
	/// Bonus spins keep chaining whether or not autoplay is on; outside a bonus, chaining depends
	/// on autoplay.
	/// </summary>
	public void checkForAutoOrBonus()
	{
		if (Game.CurrentBonus > -1)
		{
			StartCoroutine(delayGamePlay());
		}
		else
		{
			StartCoroutine(checkAutoPlay());
		}
	}

	/// <summary>
	/// Starts the next automatic spin unless autoplay was stopped or a notification is up, which
	/// ends the chain until the player acts.
	/// </summary>
	public IEnumerator checkAutoPlay()
	{
		UnityEngine.Debug.Log("In checkAutoPlay....");
		if (Game.AutoPlay.Active)
		{
			if (!scipAnim)
			{
				yield return new WaitForSeconds(autoPlayDelaySpin);
			}
			if (!anyNotificationsOnScreen)
			{
				StartCoroutine(gamePlay());
			}
		}
	}

	/// <summary>
	/// Always yields at least one frame, even if the flag is already set, then polls
	/// Game.spinAnimationComplete once per frame.
	/// </summary>
	public IEnumerator WaitForAnimation()
	{
		yield return null;
		while (!Game.spinAnimationComplete)
		{
			yield return null;
		}
	}

	/// <summary>
	/// Maps progress within the current level to the bar width 0 to 3.72. With NextLevel 1000,
	/// LastLevel 500 and progress 750, x = 250 / 500 * 3.72 = 1.86.
	/// </summary>
	public void updateExp(float smax, float sval)
	{
		UnityEngine.Debug.Log("exp smax:" + smax + " sval:" + sval);
		float x = sval / smax * 3.72f;
		Vector3 localScale = expBar.transform.localScale;
		localScale.x = x;
		expBar.transform.localScale = localScale;
	}

	public void showAnimFrame(bool a)
	{
		((SpriteRenderer)GameObject.Find("pinkframe").GetComponent(typeof(SpriteRenderer))).enabled = a;
	}

	/// <summary>
	/// Keeps the frame's own z so it stays in its draw layer, then shows it.
	/// </summary>
	public void changePosAnimFrame(Vector3 a)
	{
		GameObject gameObject = GameObject.Find("pinkframe");
		gameObject.transform.position = new Vector3(a.x, a.y, gameObject.transform.position.z);
		showAnimFrame(a: true);
	}

	/// <summary>
	/// Switches emission on or off for every ParticleEmitter in the scene.
	/// </summary>
	public void showSparkles(bool a)
	{
		foreach (ParticleEmitter particleEmitter in UnityEngine.Object.FindObjectsOfType(typeof(ParticleEmitter)))
		{
			particleEmitter.emit = a;
		}
	}

	/// <summary>
	/// Moves "Sparkle Rising" to v only when turning on, then switches emission for every
	/// ParticleEmitter in the scene, not only that one.
	/// </summary>
	public void showParticles(bool a, Vector3 v)
	{
		GameObject gameObject = GameObject.Find("Sparkle Rising");
		ParticleEmitter[] array = (ParticleEmitter[])UnityEngine.Object.FindObjectsOfType(typeof(ParticleEmitter));
		if (a)
		{
			gameObject.transform.position = new Vector3(v.x, v.y, gameObject.transform.position.z);
		}
		foreach (ParticleEmitter particleEmitter in array)
		{
			particleEmitter.emit = a;
		}
	}

	/// <summary>
	/// Shows the sprite named "payline_" + l for animDuration seconds, then hides it.
	/// </summary>
	public IEnumerator showPayline(int l)
	{
		GameObject mgo = GameObject.Find("payline_" + l);
		((SpriteRenderer)mgo.GetComponent(typeof(SpriteRenderer))).enabled = true;
		yield return new WaitForSeconds(animDuration);
		((SpriteRenderer)mgo.GetComponent(typeof(SpriteRenderer))).enabled = false;
	}

	/// <summary>
	/// Credits e coins: the congrats object is told to animate the increase, and the balance is
	/// added, truncated to an int, saved and redrawn.
	/// </summary>
	public void finishBonusTasks(float e)
	{
		((congrats)GameObject.Find("congrats").GetComponent(typeof(congrats))).SendMessage("IncreaseBalance", e);
		Game.Balance = (int)(Game.Balance + e);
		PlayerPrefs.SetFloat("playerbalance", Game.Balance);
		UpdateText();
	}

	/// <summary>
	/// Unmarks the spin, saves balance and progress, shows the big-win popup for big wins outside a
	/// bonus, and starts doWinAnim, whose end releases gamePlay.
	/// </summary>
	public void finishSpinTasks()
	{
		Game.IsSpinning = false;
		PlayerPrefs.SetFloat("playerbalance", Game.Balance);
		PlayerPrefs.SetFloat("playerprogress", Game.GameProgress);
		UpdateText();
		if (Game.BigWin && Game.CurrentBonus == -1)
		{
			StartCoroutine(showBigWin(true));
		}
		StartCoroutine(doWinAnim());
	}

	/// <summary>
	/// Walks the paylines in order and, for each one with a win, flashes its winning symbols one
	/// reel at a time. It always ends by setting spinAnimationComplete, and with scipAnim true it
	/// sets it at once.
	/// </summary>
	public IEnumerator doWinAnim()
	{
		int i = 0;
		// The complete flag is checked only before each payline, so a button press finishes the
		// current payline's symbols and then exits.
		while (Game.Payline.Length > i && (!scipAnim && !Game.spinAnimationComplete))
		{
			if (Game.Payline[i].Win > 0)
			{
				yield return new WaitForSeconds(animDelayBetween);
				coins.play();
				winsound.play();
				int j = 0;
				while (j < Game.Payline[i].WinCount)
				{
					StartCoroutine(showPayline(i));
					int offset = Game.Payline[i].Offset[j];
					// Symbol objects are named by reel and row; adding 1 to the offset matches
					// updateSprites, where row 1 shows the reel's current Position, so offsets -1,
					// 0 and 1 select rows 0, 1 and 2.
					GameObject go = GameObject.Find("symbol" + j + (offset + 1));
					Vector3 v = go.transform.position;
					changePosAnimFrame(v);
					Hash hash = new Hash();
					hash.Add("x", 0.5f);
					hash.Add("y", 0.5f);
					hash.Add("z", 0f);
					hash.Add("time", 2f);
					iTween.PunchScale(go.gameObject, hash);
					GameObject target = go;
					Hash hash2 = new Hash();
					hash2.Add("alpha", 0);
					hash2.Add("time", 0.5f);
					iTween.FadeTo(target, hash2);
					// Each winning symbol takes 0.5 seconds of fading plus animDuration before the
					// next one.
					yield return new WaitForSeconds(0.5f);
					GameObject target2 = go;
					Hash hash3 = new Hash();
					hash3.Add("alpha", 1);
					hash3.Add("time", 0.5f);
					iTween.FadeTo(target2, hash3);
					yield return new WaitForSeconds(animDuration);
					j++;
				}
			}
			i++;
		}
		Game.spinAnimationComplete = true;
	}

	public void Obj()
	{
	}

	/// <summary>
	/// Draws the three visible symbols of one reel: the symbol before Position, at Position and
	/// after it, wrapping around the strip. With 20 symbols and Position 0 the rows show indexes
	/// 19, 0 and 1; with Position 19 they show 18, 19 and 0.
	/// </summary>
	public void updateSprites(object reel)
	{
		ReelObject reelObject = Game.Reel[RuntimeServices.UnboxInt32(reel)];
		int position = reelObject.Position;
		int num = position - 1;
		int num2 = position;
		int num3 = position + 1;
		if (num < 0)
		{
			num += reelObject.Symbol.length;
		}
		num3 %= reelObject.Symbol.length;
		object obj = reel;
		GameObject gameObject = GameObject.Find("symbol" + obj + "0");
		((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).sprite = SymbolSprites[RuntimeServices.UnboxInt32(reelObject.Symbol[num])];
		GameObject gameObject2 = GameObject.Find("symbol" + obj + "1");
		((SpriteRenderer)gameObject2.GetComponent(typeof(SpriteRenderer))).sprite = SymbolSprites[RuntimeServices.UnboxInt32(reelObject.Symbol[num2])];
		GameObject gameObject3 = GameObject.Find("symbol" + obj + "2");
		((SpriteRenderer)gameObject3.GetComponent(typeof(SpriteRenderer))).sprite = SymbolSprites[RuntimeServices.UnboxInt32(reelObject.Symbol[num3])];
	}

	/// <summary>
	/// Refreshes every configured text through SendMessage on this same object, then resizes the
	/// experience bar from progress within the current level.
	/// </summary>
	public void UpdateText()
	{
		foreach (DisplayInfo info in displayInfo)
		{
			gameObject.SendMessage("Update" + info.functionType.ToString(), info.textObject);
		}
		updateExp(Game.NextLevel - Game.LastLevel, Game.GameProgress - Game.LastLevel);
	}

	/// <summary>
	/// Leaves the win field blank when nothing was won.
	/// </summary>
	public void UpdateTotalWin(TextMesh text)
	{
		if (Game.LastWin == 0)
		{
			text.text = string.Empty;
		}
		else
		{
			text.text = Game.LastWin.ToString();
		}
	}

	/// <summary>
	/// Totals above 999 use the smaller font, e.g. 20 lines at 50 coins gives 1000 and size 0.21.
	/// </summary>
	public void UpdateTotalWager(TextMesh text)
	{
		float wager = Game.Lines * Game.Coins;
		if (!(wager <= 999f))
		{
			text.characterSize = 0.21f;
		}
		else
		{
			text.characterSize = 0.25f;
		}
		text.text = wager.ToString();
	}

	/// <summary>
	/// Coin counts of 100 or more switch to the smaller font so three digits fit.
	/// </summary>
	public void UpdateCoinAmount(TextMesh text)
	{
		if (!(Game.Coins <= 99))
		{
			text.characterSize = 0.21f;
		}
		else
		{
			text.characterSize = 0.25f;
		}
		text.text = Game.Coins.ToString();
	}

	public void UpdateDisplayLevel(TextMesh text)
	{
		text.text = Game.Level.ToString();
	}

	public void UpdateMessage(TextMesh text)
	{
		text.text = Game.Balance.ToString();
	}
}
