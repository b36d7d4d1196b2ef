using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// The slot machine's model: reels, symbols, paylines, bet, balance, free-spin bonuses, autoplay
/// and levels. theGame creates one in Start and runs every spin through it; what the player sees
/// is sent back to theGame on MainGameObject.
/// </summary>
[Serializable]
public class SGameObject
{
	public int State;

	public int ConsecutiveDaysOpened;

	public float Balance;

	public float LastWin;

	public float GameProgress;

	public int Level;

	public int NextLevel;

	public int LastLevel;

	public int MaxCoins;

	public float BonusMult;

	public int Coins = 1;

	public int Lines = 1;

	public bool NewLevel;

	public bool BigWin;

	public bool IsSpinning;

	public bool spinAnimationComplete = true;

	public bool ShowStartFreeSpinNotif;

	public bool ShowFreeSpinNotif;

	public int CurrentBonus = -1;

	public int FreeSpinsLeft;

	public AutoPlayObject AutoPlay = new AutoPlayObject();

	// Richest first; 8 and 9 are the commonest, and 10 is the bonus symbol that starts free spins.
	public SymbolObject[] Symbol = new SymbolObject[]
	{
		new SymbolObject("Diamond", 50, 250, 1000),
		new SymbolObject("Crown", 40, 150, 600),
		new SymbolObject("Seven", 30, 100, 400),
		new SymbolObject("Bell", 25, 75, 300),
		new SymbolObject("Bar", 20, 60, 200),
		new SymbolObject("Star", 15, 50, 150),
		new SymbolObject("Horseshoe", 10, 40, 100),
		new SymbolObject("Clover", 10, 30, 80),
		new SymbolObject("Cherry", 5, 15, 50),
		new SymbolObject("Lemon", 5, 10, 40),
		new SymbolObject("Trifecta", 5, 20, 50)
	};

	public int BonusSymbol = 10;

	// Free spins for 3, 4 and 5 bonus symbols on a line.
	public BonusObject[] Bonus = new BonusObject[]
	{
		new BonusObject(5),
		new BonusObject(10),
		new BonusObject(20)
	};

	// Row of each reel on the line: -1 top, 0 middle, 1 bottom.
	public PaylineObject[] Payline = new PaylineObject[]
	{
		new PaylineObject(0, 0, 0, 0, 0),
		new PaylineObject(-1, -1, -1, -1, -1),
		new PaylineObject(1, 1, 1, 1, 1),
		new PaylineObject(-1, 0, 1, 0, -1),
		new PaylineObject(1, 0, -1, 0, 1),
		new PaylineObject(-1, -1, 0, 1, 1),
		new PaylineObject(1, 1, 0, -1, -1),
		new PaylineObject(0, -1, 0, 1, 0),
		new PaylineObject(0, 1, 0, -1, 0)
	};

	public ReelObject[] Reel = new ReelObject[5];

	public SGameObject()
	{
		int[] strip = new int[] { 8, 9, 2, 8, 6, 9, 4, 7, 8, 10, 9, 5, 8, 3, 9, 7, 1, 8, 9, 6, 0, 9, 7, 5, 8, 4 };
		for (int i = 0; i < Reel.Length; i++)
		{
			Reel[i] = new ReelObject(i, strip);
		}
	}

	public theGame main()
	{
		return (theGame)GameObject.Find("MainGameObject").GetComponent(typeof(theGame));
	}

	/// <summary>
	/// Takes what theGame.Awake loaded from PlayerPrefs; the bet starts at one coin on every line.
	/// </summary>
	public void setUserSettings()
	{
		theGame game = main();
		Balance = game.player_balance;
		Level = game.player_level;
		GameProgress = game.player_progress;
		NextLevel = game.player_nextlevel;
		LastLevel = game.player_lastlevel;
		MaxCoins = game.player_maxcoins;
		BonusMult = game.player_bonusmult;
		Coins = 1;
		Lines = Payline.Length;
	}

	public void IncreaseCoins()
	{
		Coins = Math.Min(Coins + 1, MaxCoins);
		main().UpdateText();
	}

	public void DecreaseCoins()
	{
		Coins = Math.Max(Coins - 1, 1);
		main().UpdateText();
	}

	public void IncreaseLines()
	{
		Lines = Math.Min(Lines + 1, Payline.Length);
		main().UpdateText();
	}

	public void DecreaseLines()
	{
		Lines = Math.Max(Lines - 1, 1);
		main().UpdateText();
	}

	public void BetMax()
	{
		Coins = MaxCoins;
		Lines = Payline.Length;
		main().UpdateText();
	}

	/// <summary>
	/// Symbol index shown on a reel at a row offset from its stop position, wrapping as
	/// theGame.updateSprites does.
	/// </summary>
	public int SymbolAt(int reel, int offset)
	{
		int length = Reel[reel].Symbol.length;
		return RuntimeServices.UnboxInt32(Reel[reel].Symbol[((Reel[reel].Position + offset) % length + length) % length]);
	}

	/// <summary>
	/// One spin: pays each played line whose run of equal symbols from reel 0 is 3 or longer, and
	/// starts or counts down the free spins. A free spin costs nothing and pays × BonusMult.
	/// </summary>
	public void Play()
	{
		bool freeSpin = CurrentBonus > -1;
		float bet = Coins * Lines;
		if (!freeSpin)
		{
			Balance -= bet;
		}
		GameProgress += bet;
		for (int i = 0; i < Reel.Length; i++)
		{
			Reel[i].Stop(UnityEngine.Random.Range(0, Reel[i].Symbol.length));
		}
		float total = 0f;
		int bonusCount = 0;
		for (int l = 0; l < Payline.Length; l++)
		{
			PaylineObject line = Payline[l];
			line.Win = 0f;
			line.WinCount = 0;
			int first = SymbolAt(0, line.Offset[0]);
			int count = 1;
			while (count < Reel.Length && SymbolAt(count, line.Offset[count]) == first)
			{
				count++;
			}
			if (l >= Lines || count < 3)
			{
				continue;
			}
			line.WinCount = count;
			line.Win = Symbol[first].Pays[count - 3] * Coins * (freeSpin ? BonusMult : 1f);
			total += line.Win;
			main().SendMessage("checkForAcheivement", new Hash
			{
				{
					"name",
					Symbol[first].Name
				},
				{
					"count",
					count
				}
			});
			if (first == BonusSymbol)
			{
				bonusCount = Math.Max(bonusCount, count);
			}
		}
		Balance += total;
		LastWin += total;
		BigWin = total >= bet * 10f;
		if (freeSpin)
		{
			FreeSpinsLeft--;
			if (FreeSpinsLeft == 0)
			{
				ShowFreeSpinNotif = true;
				CurrentBonus = -1;
			}
		}
		else if (bonusCount >= 3)
		{
			CurrentBonus = bonusCount - 3;
			FreeSpinsLeft = Bonus[CurrentBonus].FreeSpins;
			ShowStartFreeSpinNotif = true;
		}
	}

	public void SpinReels()
	{
		Component[] reels = GameObject.Find("Reels").GetComponentsInChildren(typeof(reelSpin));
		foreach (reelSpin reel in reels)
		{
			reel.startSpin();
		}
	}

	/// <summary>
	/// Each level needs 250 × the new level more wagered, and allows one more coin a line.
	/// </summary>
	public void UpdateLevel()
	{
		Level++;
		LastLevel = NextLevel;
		NextLevel += 250 * Level;
		MaxCoins++;
		PlayerPrefs.SetInt("playerlevel", Level);
		PlayerPrefs.SetInt("playerlastlevel", LastLevel);
		PlayerPrefs.SetInt("playernextlevel", NextLevel);
		PlayerPrefs.SetInt("playermaxcoins", MaxCoins);
		PlayerPrefs.SetFloat("playerbonusmult", BonusMult);
		NewLevel = true;
		if (Level > 1)
		{
			showBonusSelect("Level Up! You are now\nat Level " + Level + ".\nPick a Bonus Game!");
		}
		main().UpdateText();
	}

	public void showBonusSelect(string msg)
	{
		triggerNotif(msg, true);
		main().StartCoroutine(main().callBonusSelectSlider());
	}

	public void triggerNotif(object msg, object autohide)
	{
		Hash json = new Hash
		{
			{
				"header",
				"Congratulations!"
			},
			{
				"msg",
				msg
			},
			{
				"sindex",
				0
			},
			{
				"showanim",
				true
			},
			{
				"showbuy",
				false
			},
			{
				"sound",
				"congrats"
			},
			{
				"autoclose",
				autohide
			}
		};
		main().StartCoroutine(main().showNotif(json));
	}
}

[Serializable]
public class ReelObject
{
	public int ID;

	public int Position;

	public UnityScript.Lang.Array Symbol;

	public ReelObject(int id, int[] strip)
	{
		ID = id;
		Symbol = strip;
	}

	/// <summary>
	/// Sets the stop position and has theGame show the three visible symbols.
	/// </summary>
	public void Stop(int pos)
	{
		Position = pos;
		GameObject.Find("MainGameObject").SendMessage("updateSprites", ID);
	}
}

[Serializable]
public class SymbolObject
{
	public string Name;

	// What 3, 4 and 5 on a line pay for each coin bet.
	public int[] Pays;

	public SymbolObject(string name, params int[] pays)
	{
		Name = name;
		Pays = pays;
	}
}

[Serializable]
public class PaylineObject
{
	public int[] Offset;

	public float Win;

	public int WinCount;

	public PaylineObject(params int[] offset)
	{
		Offset = offset;
	}
}

[Serializable]
public class BonusObject
{
	public int FreeSpins;

	public BonusObject(int freeSpins)
	{
		FreeSpins = freeSpins;
	}
}

[Serializable]
public class AutoPlayObject
{
	public bool Active;

	public void Accept()
	{
		Active = true;
	}

	public void Stop()
	{
		Active = false;
	}
}

[Serializable]
public class DisplayInfo
{
	// Each value names a theGame.Update... method that UpdateText calls.
	public enum FunctionType
	{
		TotalWin,
		TotalWager,
		CoinAmount,
		DisplayLevel,
		Message
	}

	public FunctionType functionType;

	public TextMesh textObject;
}
