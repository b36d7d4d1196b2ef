/*
 * Builds and runs a carousel of bonus-game slides. Start lays the slides out once through
 * initSlides, createSlide and positionSlides, then parks the panel; startSlider later slides it
 * in, reveals its renderers and marks buttons unlocked by the player's level. slideLeft and
 * slideRight rotate the elemPos slot map, wrap the outermost slide to the far end and tween the
 * BonusGames strip, while slideClick opens the centred game if its level requirement is met. All
 * contact with theGame, the banner ad and the chosen game goes through name lookups and
 * SendMessage.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class slider : MonoBehaviour
{
	public virtual void Start()
	{
		// Layout runs while the panel is at x = 0; only afterwards is it parked at x = 100, which
		// becomes startPos, the spot hideNotif returns to.
		Vector3 vector = this.transform.position;
		vector.x = 0;
		this.transform.position = vector;
		// ge is the strip that EstablishSlide moves; initSlides must run before positionSlides,
		// which finds slides by the names createSlide gives them.
		this.ge = GameObject.Find("BonusGames");
		this.initSlides();
		this.positionSlides(1);
		Vector3 vector2 = this.transform.position;
		vector2.x = 100;
		this.transform.position = vector2;
		this.startPos = this.transform.position;
	}

	public virtual IEnumerator startSlider()
	{
		((theGame)GameObject.Find("MainGameObject").GetComponent(typeof(theGame))).buttonsActive = false;
		// The level read here, before the 1 s wait, is kept in currentLevel and is what slideClick
		// later checks.
		this.currentLevel = ((theGame)GameObject.Find("MainGameObject").GetComponent(typeof(theGame))).Game.Level;
		this.enableBonusButtons(this.currentLevel);
		yield return new WaitForSeconds(1f);
		((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).enabled = true;
		this.dropInPlace(this.gameObject);
		this.showElements();
		this.showSliderButtons();
		// The open state goes to the ad object and theGame; hideNotif sends the matching hideAd
		// and resetVisibleDiag.
		GameObject.Find("bannerAd").GetComponent("AdsDemo").SendMessage("showAd");
		GameObject.Find("MainGameObject").GetComponent("theGame").SendMessage("setVisibleDiag", "bonusselect");
	}

	public virtual void showSliderButtons()
	{
		Component[] componentsInChildren = this.transform.Find("SliderButtons").GetComponentsInChildren(typeof(Renderer));
		foreach (Renderer renderer in componentsInChildren)
		{
			renderer.enabled = true;
			UnityEngine.Debug.Log(RuntimeServices.op_Addition("Child name:", renderer.name));
		}
	}

	public virtual void dropInPlace(GameObject g)
	{
		// Only x changes: the object slides to x = 0 over one second, keeping its y and z.
		Vector3 vector = g.gameObject.transform.position;
		iTween.MoveTo(g.gameObject, new Hash
		{
			{
				"x",
				0
			},
			{
				"y",
				vector.y
			},
			{
				"z",
				vector.z
			},
			{
				"time",
				1f
			},
			{
				"easetype",
				iTween.EaseType.easeInOutBack
			}
		});
	}

	public virtual void hideNotif()
	{
		Vector3 vector = this.startPos;
		iTween.MoveTo(this.gameObject, new Hash
		{
			{
				"x",
				vector.x
			},
			{
				"y",
				vector.y
			},
			{
				"z",
				vector.z
			},
			{
				"time",
				0.9f
			},
			{
				"easetype",
				iTween.EaseType.easeInOutBack
			}
		});
		GameObject.Find("bannerAd").GetComponent("AdsDemo").SendMessage("hideAd");
		GameObject.Find("MainGameObject").GetComponent("theGame").SendMessage("resetVisibleDiag");
	}

	public virtual void showElements()
	{
		Component[] componentsInChildren = this.transform.Find("BonusGames").GetComponentsInChildren(typeof(Renderer));
		foreach (Renderer renderer in componentsInChildren)
		{
			renderer.enabled = true;
			UnityEngine.Debug.Log(RuntimeServices.op_Addition("Child name:", renderer.name));
		}
	}

	public virtual IEnumerator openGame(object game)
	{
		// hideNotif's move takes 0.9 s, so the 1 s wait lets the panel leave before the game drops
		// in; game is coerced to a string name.
		this.hideNotif();
		yield return new WaitForSeconds(1f);
		GameObject gameObject = GameObject.Find((string)RuntimeServices.Coerce(game, typeof(string)));
		this.dropInPlace(gameObject);
		GameObject.Find((string)RuntimeServices.Coerce(game, typeof(string))).SendMessage("startGame");
	}

	public virtual void playBeep()
	{
		((theGame)GameObject.Find("MainGameObject").GetComponent(typeof(theGame))).beep2.play();
	}

	public virtual void enableBonusButtons(int level)
	{
		// Each index whose threshold the level meets gets bonusButtons[0]; level 4 passes
		// thresholds 1 and 3, so bonusbutton1 and bonusbutton2 change while the rest keep the
		// sprite createSlide gave them.
		for (int i = 0; i < this.arrLevelOpens.Length; i++)
		{
			if (level >= this.arrLevelOpens[i])
			{
				((SpriteRenderer)GameObject.Find(RuntimeServices.op_Addition("bonusbutton", i + 1)).GetComponent(typeof(SpriteRenderer))).sprite = this.bonusButtons[0];
			}
		}
	}

	public virtual void slideClick()
	{
		this.playBeep();
		// slideCount / 2 is the centre slot; at start elemPos[4] is 0, giving BonusGame1, which
		// opens once currentLevel reaches arrLevelOpens[0] = 1. The capitalised BonusGame prefix
		// names a different object from the bonusgame slides.
		int slide = this.elemPos[this.slideCount / 2];
		string game = RuntimeServices.op_Addition("BonusGame", slide + 1);
		if (this.currentLevel >= this.arrLevelOpens[slide])
		{
			this.StartCoroutine(this.openGame(game));
		}
	}

	public virtual void slideRight()
	{
		this.playBeep();
		this.changePos(1, this.scalefactor);
	}

	public virtual void slideLeft()
	{
		this.playBeep();
		this.changePos(-1, this.scalefactor);
	}

	public virtual void initSlides()
	{
		// Spacing is the first sprite's width plus slideSpace. slideCount / 2 is integer division,
		// so with 8 slides 3 units apart x starts at -12 and slots run -12, -9 … 9, putting slot 4
		// at 0.
		float width = this.slides[0].bounds.size.x + this.slideSpace;
		this.slideWidth = width;
		this.slideCount = this.slides.Length;
		float x = -(this.slideCount / 2) * width;
		for (int i = 0; i < this.slideCount; i++)
		{
			this.posArr[i] = x;
			this.createSlide(i, x);
			x += width;
		}
	}

	public virtual void createSlide(int index, float x)
	{
		// Each slide gets four emptySlide instances: the slide under BonusGames, then a button and
		// two symbols parented to it by name, so the slide must be renamed before those lookups.
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.emptySlide, this.transform.position, Quaternion.identity);
		((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).sprite = this.slides[index];
		gameObject.name = RuntimeServices.op_Addition("bonusgame", index + 1);
		gameObject.transform.parent = GameObject.Find("BonusGames").transform;
		Vector3 vector = gameObject.transform.position;
		vector.x = x;
		gameObject.transform.position = vector;
		Vector3 vector2 = gameObject.transform.position;
		vector2.y = this.yOffset;
		gameObject.transform.position = vector2;
		UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("game:", gameObject.name), " y-pos:"), gameObject.transform.position.y), " yOffset:"), this.yOffset));
		Vector3 vector3 = gameObject.transform.position;
		// Each layer sits 0.01 lower in z than what it rests on: slide under panel, button and
		// symbols under slide.
		vector3.z = this.transform.position.z - 0.01f;
		gameObject.transform.position = vector3;
		GameObject gameObject2 = (GameObject)UnityEngine.Object.Instantiate(this.emptySlide, this.transform.position, Quaternion.identity);
		((SpriteRenderer)gameObject2.GetComponent(typeof(SpriteRenderer))).sprite = this.bonusButtons[index];
		gameObject2.name = RuntimeServices.op_Addition("bonusbutton", index + 1);
		gameObject2.transform.parent = GameObject.Find(RuntimeServices.op_Addition("bonusgame", index + 1)).transform;
		Vector3 vector4 = gameObject2.transform.position;
		vector4.x = x;
		gameObject2.transform.position = vector4;
		Vector3 vector5 = gameObject2.transform.position;
		vector5.y = this.yOffset - 1.4f;
		gameObject2.transform.position = vector5;
		Vector3 vector6 = gameObject2.transform.position;
		vector6.z = gameObject.transform.position.z - 0.01f;
		gameObject2.transform.position = vector6;
		Sprite[] symbolSprites = ((theGame)GameObject.Find("MainGameObject").GetComponent(typeof(theGame))).SymbolSprites;
		GameObject gameObject3 = (GameObject)UnityEngine.Object.Instantiate(this.emptySlide, this.transform.position, Quaternion.identity);
		((SpriteRenderer)gameObject3.GetComponent(typeof(SpriteRenderer))).sprite = symbolSprites[this.bonusImageIndexes[2 * index]];
		gameObject3.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition("bonussymbol", index + 1), "a");
		gameObject3.transform.parent = GameObject.Find(RuntimeServices.op_Addition("bonusgame", index + 1)).transform;
		Vector3 vector7 = gameObject3.transform.position;
		vector7.x = x - 0.8f;
		gameObject3.transform.position = vector7;
		Vector3 vector8 = gameObject3.transform.position;
		vector8.y = this.yOffset + 0.5f;
		gameObject3.transform.position = vector8;
		Vector3 vector9 = gameObject3.transform.position;
		vector9.z = gameObject.transform.position.z - 0.01f;
		gameObject3.transform.position = vector9;
		GameObject gameObject4 = (GameObject)UnityEngine.Object.Instantiate(this.emptySlide, this.transform.position, Quaternion.identity);
		((SpriteRenderer)gameObject4.GetComponent(typeof(SpriteRenderer))).sprite = symbolSprites[this.bonusImageIndexes[2 * index + 1]];
		gameObject4.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition("bonussymbol", index + 1), "b");
		gameObject4.transform.parent = GameObject.Find(RuntimeServices.op_Addition("bonusgame", index + 1)).transform;
		Vector3 vector10 = gameObject4.transform.position;
		vector10.x = x + 0.8f;
		gameObject4.transform.position = vector10;
		Vector3 vector11 = gameObject4.transform.position;
		vector11.y = this.yOffset + 0.5f;
		gameObject4.transform.position = vector11;
		Vector3 vector12 = gameObject4.transform.position;
		vector12.z = gameObject.transform.position.z - 0.01f;
		gameObject4.transform.position = vector12;
	}

	public virtual void positionSlides(object f)
	{
		// Slot i gets the slide named by elemPos[i] at posArr[i]; at start the centre slot holds
		// slide 0, bonusgame1.
		for (int i = 0; i < this.elemPos.Length; i++)
		{
			GameObject gameObject = GameObject.Find(RuntimeServices.op_Addition("bonusgame", this.elemPos[i] + 1));
			Vector3 vector = gameObject.transform.position;
			vector.x = RuntimeServices.UnboxSingle(this.posArr[i]);
			gameObject.transform.position = vector;
		}
	}

	public virtual void changePos(int thevalue, object f)
	{
		// A +1 step sends the leftmost slot's slide a full strip width (slideWidth × slideCount)
		// to the right end, from -12 to 12 with 8 slides 3 wide; -1 does the reverse for the
		// rightmost slide.
		if (thevalue == 1)
		{
			GameObject gameObject = GameObject.Find(RuntimeServices.op_Addition("bonusgame", this.elemPos[0] + 1));
			Vector3 vector = gameObject.transform.position;
			vector.x += this.slideWidth * this.slideCount;
			gameObject.transform.position = vector;
		}
		else
		{
			GameObject gameObject2 = GameObject.Find(RuntimeServices.op_Addition("bonusgame", this.elemPos[this.slideCount - 1] + 1));
			Vector3 vector2 = gameObject2.transform.position;
			vector2.x -= this.slideWidth * this.slideCount;
			gameObject2.transform.position = vector2;
		}
		for (int i = 0; i < this.elemPos.Length; i++)
		{
			// Each slot's slide index shifts by the step and wraps: 7 + 1 becomes 0, 0 - 1 becomes
			// 7, so +1 turns 4,5,6,7,0,1,2,3 into 5,6,7,0,1,2,3,4 and the centre shows slide 1.
			int next = this.elemPos[i] + thevalue;
			if (next > this.slideCount - 1)
			{
				next = 0;
			}
			if (next < 0)
			{
				next = this.slideCount - 1;
			}
			this.elemPos[i] = next;
		}
		this.EstablishSlide(thevalue);
	}

	public virtual void EstablishSlide(int d)
	{
		Vector3 vector = this.ge.gameObject.transform.position;
		// The strip moves by target against the step from its current x; with d = 1 and target 5
		// it eases to x - 5 over 0.8 s.
		float offset = -d * this.target;
		iTween.MoveTo(this.ge.gameObject, new Hash
		{
			{
				"x",
				vector.x + offset
			},
			{
				"y",
				vector.y
			},
			{
				"z",
				vector.z
			},
			{
				"time",
				0.8f
			},
			{
				"easetype",
				iTween.EaseType.easeInOutExpo
			}
		});
	}

	public virtual void ApplySlide(float position)
	{
		Vector3 vector = this.ge.transform.position;
		vector.x = position;
		this.ge.transform.position = vector;
	}

	public virtual void Main()
	{
	}

	public GameObject emptySlide;

	public Sprite[] slides;

	public float slideSpace = 1f;

	public float yOffset = 1f;

	public float target = 5f;

	private GameObject ge;

	/// <summary>
	/// Slot-to-slide map: entry i is the slide shown at slot i, and entry slideCount / 2 is the
	/// centre.
	/// </summary>
	private int[] elemPos = new int[]
	{
		4,
		5,
		6,
		7,
		0,
		1,
		2,
		3
	};

	public UnityScript.Lang.Array posArr = new UnityScript.Lang.Array();

	private int slideCount;

	private float scalefactor = 1f;

	private float slideWidth;

	public Sprite[] bonusButtons;

	private int[] bonusImageIndexes = new int[]
	{
		0,
		1,
		9,
		3,
		2,
		5,
		10,
		8,
		9,
		6,
		4,
		7,
		0,
		5,
		8,
		2
	};

	/// <summary>
	/// Level each slide index needs before slideClick opens it and enableBonusButtons swaps its
	/// button.
	/// </summary>
	public int[] arrLevelOpens = new int[]
	{
		1,
		3,
		5,
		7,
		1000,
		1000,
		1100,
		1100
	};

	private float origPosX;

	private Vector3 startPos;

	public int currentLevel = 1;
}
