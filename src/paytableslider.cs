/*
 * Runs a three-place carousel of paytables and launches the bonus game under the centre place.
 * elemPos records which paytable object sits in the left, centre and right places. slideLeft and
 * slideRight jump the panel at one end across to the other end, rotate elemPos by one and tween
 * the Paytables object one step. slideClick opens the centre entry's BonusGame through openGame.
 * The panel rests at x = 30, comes in with startSlider and leaves with hideNotif, keeping
 * theGame's visible-dialog state in step.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class paytableslider : MonoBehaviour
{
    public GameObject emptySlide;
    public Sprite[] slides;
    public float slideSpace = 1;
    public float yOffset = 1;
    GameObject slider;
    public float target = 15;
    /// <summary>
    /// Entry 0 is the left place, 1 the centre and 2 the right, and a value v names object
    /// paytable(v + 1). So {2, 0, 1} starts as paytable3, paytable1, paytable2. The values form a
    /// cyclic run, so adding one to each entry with wrap-around rotates the carousel.
    /// </summary>
    int[] elemPos = new int[]{2, 0, 1};
    public UnityScript.Lang.Array posArr = new float[]{-15, (0), 15};
    int slideCount = 3;
    float scalefactor = 1;
    /// <summary>
    /// Wrap distance per slide is slideWidth * slideCount, which is 15 * 3 = 45 with the defaults,
    /// the full width of the three places spaced 15 apart in posArr.
    /// </summary>
    float slideWidth = 15;
    public Sprite[] bonusButtons;
    /// <summary>
    /// createSlide reads these in pairs, entries 2n and 2n + 1 for slide index n, so the 16 entries
    /// cover at most 8 slides.
    /// </summary>
    int[] bonusImageIndexes = new int[]{0, 1, 9, 3, 2, 5, 10, 8, 9, 6, 4, 7, 0, 5, 8, 2};
    float origPosX;
    Vector3 startPos;

    public virtual void Start()
    {
        Vector3 IAPPos = transform.position;
        IAPPos.x = 0;
        transform.position = IAPPos;
        slider = GameObject.Find("Paytables");
        // The paytables are placed while this object sits at x = 0. Only afterwards is it moved to
        // x = 30, and that spot is kept as startPos for hideNotif.
        positionSlides(1);
        IAPPos = transform.position;
        IAPPos.x = 30;
        transform.position = IAPPos;
        startPos = transform.position;
    }

    public virtual void startSlider()
    {
        dropInPlace(gameObject);
        showElements();
        GameObject.Find("MainGameObject").GetComponent("theGame").SendMessage("setVisibleDiag", "paytableslider");
    }

    public virtual void dropInPlace(  GameObject g )
    {
        Vector3 myPos = g.gameObject.transform.position;
        iTween.MoveTo(g.gameObject, iTween.Hash("x", (0), "y", (0), "z", myPos.z, "time", (1f), "easetype", iTween.EaseType.easeInOutBack));
    }

    public virtual void hideNotif()
    {
        Vector3 myPos = startPos;
        iTween.MoveTo(gameObject, iTween.Hash("x", myPos.x, "y", myPos.y, "z", myPos.z, "time", (0.9f), "easetype", iTween.EaseType.easeInOutBack));
        GameObject.Find("MainGameObject").GetComponent("theGame").SendMessage("resetVisibleDiag");
        GameObject.Find("bannerAd").GetComponent("AdsDemo").SendMessage("hideAd");
    }

    public virtual void showElements()
    {
        // GetComponentsInChildren also returns this object's own Renderer, so the panel and every
        // active child are switched on.
        Component[] children = gameObject.GetComponentsInChildren(typeof(Renderer));
        foreach (Renderer ua in children)
        {
            ua.enabled = true;
        }
    }

    public virtual IEnumerator openGame(  object game )
    {
        hideNotif();
        // The 1 s wait outlasts the 0.9 s hide tween, so the panel has left before the bonus game
        // drops in.
        yield return new WaitForSeconds(1f);
        object gameName = game;
        if (!(gameName is string)) gameName = Boo.Lang.Runtime.RuntimeServices.Coerce(gameName, typeof(string));
        GameObject gm = GameObject.Find((string)gameName);
        // The same name both locates the bonus game, which is moved to x = 0 and y = 0, and
        // receives startGame.
        dropInPlace(gm);
        object startName = game;
        if (!(startName is string)) startName = Boo.Lang.Runtime.RuntimeServices.Coerce(startName, typeof(string));
        GameObject.Find((string)startName).SendMessage("startGame");
    }

    public virtual void playBeep()
    {
        ((theGame) GameObject.Find("MainGameObject").GetComponent(typeof(theGame))).beep2.play();
    }

    public virtual void slideClick()
    {
        playBeep();
        // slideCount / 2 is integer division, 3 / 2 = 1, so this reads the centre place. With
        // elemPos {2, 0, 1}, z = 0 and the game opened is BonusGame1.
        int z = elemPos[Mathf.FloorToInt(slideCount / 2)];
        string game = Boo.Lang.Runtime.RuntimeServices.op_Addition("BonusGame", (object)(z + 1));
        StartCoroutine(openGame(game));
    }

    public virtual void slideRight()
    {
        playBeep();
        changePos(1, scalefactor);
    }

    public virtual void slideLeft()
    {
        playBeep();
        changePos(-1, scalefactor);
    }

    public virtual void initSlides()
    {
        // Slide pitch is sprite width plus gap: for example, width 13 and slideSpace 2 give b =
        // 15, the default spacing.
        float b = slides[0].bounds.size.x + slideSpace;
        slideWidth = b;
        slideCount = slides.Length;
        // Integer division sets the start: 3 slides give -15, 0, 15 for b = 15, while 4 slides
        // give -30, -15, 0, 15.
        float i = -(slideCount / 2) * b;
        int o;
        for (o = 0; o < slideCount; o++)
        {
            posArr[o] = i;
            createSlide(o, i);
            i += b;
        }
    }

    public virtual void createSlide(  int index,  float x )
    {
        // Each slide is built from four clones of emptySlide: the slide picture, a button and two
        // symbols. The last three are parented to the slide, which they find by the name set just
        // below.
        GameObject go = ((GameObject) Instantiate(emptySlide, transform.position, Quaternion.identity));
        ((SpriteRenderer) go.GetComponent(typeof(SpriteRenderer))).sprite = slides[index];
        go.name = Boo.Lang.Runtime.RuntimeServices.op_Addition("bonusgame", (object)(index + 1));
        go.transform.parent = GameObject.Find("BonusGames").transform;
        Vector3 newpos = go.transform.position;
        newpos.x = x;
        go.transform.position = newpos;
        newpos.y = yOffset;
        go.transform.position = newpos;
        // Each layer sits 0.01 lower in z than the one beneath it: the slide below this panel, and
        // the button and symbols below the slide.
        newpos.z = transform.position.z - 0.01f;
        go.transform.position = newpos;
        GameObject go2 = ((GameObject) Instantiate(emptySlide, transform.position, Quaternion.identity));
        ((SpriteRenderer) go2.GetComponent(typeof(SpriteRenderer))).sprite = bonusButtons[0];
        go2.name = Boo.Lang.Runtime.RuntimeServices.op_Addition("bonusbutton", (object)(index + 1));
        go2.transform.parent = GameObject.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition("bonusgame", (object)(index + 1))).transform;
        Vector3 newpos2 = go2.transform.position;
        newpos2.x = x;
        go2.transform.position = newpos2;
        newpos2.y = yOffset - 1.4f;
        go2.transform.position = newpos2;
        newpos2.z = go.transform.position.z - 0.01f;
        go2.transform.position = newpos2;
        Sprite[] spr = ((theGame) GameObject.Find("MainGameObject").GetComponent(typeof(theGame))).SymbolSprites;
        GameObject go1 = ((GameObject) Instantiate(emptySlide, transform.position, Quaternion.identity));
        ((SpriteRenderer) go1.GetComponent(typeof(SpriteRenderer))).sprite = spr[bonusImageIndexes[2 * index]];
        go1.name = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("bonussymbol", (object)(index + 1)), "a");
        go1.transform.parent = GameObject.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition("bonusgame", (object)(index + 1))).transform;
        Vector3 newpos1 = go1.transform.position;
        newpos1.x = x - 0.8f;
        go1.transform.position = newpos1;
        newpos1.y = yOffset + 0.5f;
        go1.transform.position = newpos1;
        newpos1.z = go.transform.position.z - 0.01f;
        go1.transform.position = newpos1;
        GameObject go11 = ((GameObject) Instantiate(emptySlide, transform.position, Quaternion.identity));
        ((SpriteRenderer) go11.GetComponent(typeof(SpriteRenderer))).sprite = spr[bonusImageIndexes[2 * index + 1]];
        go11.name = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("bonussymbol", (object)(index + 1)), "b");
        go11.transform.parent = GameObject.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition("bonusgame", (object)(index + 1))).transform;
        Vector3 newpos11 = go11.transform.position;
        newpos11.x = x + 0.8f;
        go11.transform.position = newpos11;
        newpos11.y = yOffset + 0.5f;
        go11.transform.position = newpos11;
        newpos11.z = go.transform.position.z - 0.01f;
        go11.transform.position = newpos11;
    }

    public virtual void positionSlides(  object f )
    {
        for (int z = 0; z < elemPos.Length; z++)
        {
            // Place z gets paytable(elemPos[z] + 1) at x = posArr[z], so the defaults put
            // paytable3 at -15, paytable1 at 0 and paytable2 at 15.
            int val = elemPos[z] + 1;
            GameObject go = GameObject.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition("paytable", (object)val));
            object slidePos = posArr[z];
            Vector3 newpos = go.transform.position;
            newpos.x = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(slidePos);
            go.transform.position = newpos;
        }
    }

    public virtual void changePos(  int thevalue,  object f )
    {
        float pos = this.slider.transform.position.x - 5;
        pos = 15;
        GameObject go;
        if (thevalue == 1)
        {
            float toadd;
            // Sliding right, the left-place paytable jumps 45 units to the right end, e.g.
            // paytable3 from -15 to 30. Sliding left mirrors this, moving the right-place paytable
            // 45 units left.
            int index = elemPos[0] + 1;
            go = GameObject.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition("paytable", (object)index));
            Vector3 sspos = go.transform.position;
            toadd = sspos.x;
            toadd += slideWidth * slideCount;
            Vector3 newpos = go.transform.position;
            newpos.x = toadd;
            go.transform.position = newpos;
        }
        else
        {
            float offset;
            int toffset = elemPos[slideCount - 1] + 1;
            go = GameObject.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition("paytable", (object)toffset));
            Vector3 offpos = go.transform.position;
            offset = offpos.x;
            offset -= slideWidth * slideCount;
            Vector3 newpos = go.transform.position;
            newpos.x = offset;
            go.transform.position = newpos;
        }
        Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("slide size:", ((SpriteRenderer) go.GetComponent(typeof(SpriteRenderer))).bounds.size.x));
        // Rotates elemPos by one with wrap-around: {2, 0, 1} becomes {0, 1, 2} on +1 and {1, 2, 0}
        // on -1. The wrap handles steps of one, which is what both callers pass.
        for (int i = 0; i < elemPos.Length; i++)
        {
            int val = elemPos[i] + thevalue;
            Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("newval:", val));
            if (val > slideCount - 1)
            {
                val = 0;
            }
            if (val < 0)
            {
                val = slideCount - 1;
            }
            elemPos[i] = val;
        }
        EstablishSlide(thevalue);
    }

    public virtual void EstablishSlide(  int d )
    {
        Vector3 refObject = this.slider.gameObject.transform.position;
        // d = 1 moves the Paytables object 15 left and d = -1 moves it 15 right, tweened from its
        // current position over 0.8 s.
        float mod = -d * target;
        iTween.MoveTo(this.slider.gameObject, iTween.Hash("x", (refObject.x + mod), "y", (refObject.y), "z", (refObject.z), "time", (0.8f), "easetype", iTween.EaseType.easeInOutExpo));
    }

    public virtual void ApplySlide(  float position )
    {
        Vector3 sliderPos = this.slider.transform.position;
        sliderPos.x = position;
        this.slider.transform.position = sliderPos;
    }

    public virtual void Main()
    {
	}
}
