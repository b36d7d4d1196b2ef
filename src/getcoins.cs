/*
 * Coin-purchase panel: Start parks it offscreen and builds two lookup tables, one from card id to
 * product code and one from product code to coin amount. startScreen tweens it to the origin,
 * shows its sprite and registers it with theGame through setVisibleDiag. clickFromCard resolves a
 * card through both tables and sends the amount to theGame's finishBonusTasks after a half-second
 * wait. hideNotif then tweens the panel back to startPos and calls resetVisibleDiag.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class getcoins : MonoBehaviour
{
    public Hash IAPCodes = new Hash();
    public Hash IAPItems = new Hash();
    Vector3 startPos;
    
    public virtual void Start ()
    {
        Vector3 IAPPos = transform.position;
        // The panel is parked offscreen at x = 20, and hideNotif returns it there.
        IAPPos.x = 20;
        transform.position = IAPPos;
        startPos = transform.position;
        IAPCodes = new Hash(){{"iapitem6", "tbuy6flaming7"}, {"iapitem5", "tbuy5flaming7"}, {"iapitem4", "tbuy4flaming7"}, {"iapitem3", "tbuy3flaming7"}, {"iapitem2", "tbuy2flaming7"}, {"iapitem1", "tbuy1flaming7"}};
        IAPItems = new Hash(){{"tbuy6flaming7", 1650}, {"tbuy5flaming7", 6000}, {"tbuy4flaming7", 18000}, {"tbuy3flaming7", 52500}, {"tbuy2flaming7", 240000}, {"tbuy1flaming7", 900000}};
    }

    public virtual void startScreen()
    {
        dropInPlace();
        ((SpriteRenderer) gameObject.GetComponent(typeof(SpriteRenderer))).enabled = true;
        GameObject.Find("MainGameObject").GetComponent("theGame").SendMessage("setVisibleDiag", "getcoins");
    }

    public virtual IEnumerator clickFromCard(  object id )
    {
        ((theGame) GameObject.Find("MainGameObject").GetComponent(typeof(theGame))).beep2.play();
        Debug.Log("Just played sound...");
        Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("xxxClick on Card! ", id));
        // Two-step lookup: for example, id "iapitem3" gives code "tbuy3flaming7", which gives
        // amount 52500. The amount stays a boxed object and is passed as it is to
        // finishBonusTasks.
        object code = IAPCodes[id];
        Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("code:", code));
        object amount = IAPItems[code];
        Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("amount:", amount));
        // Both the payout and the hide happen half a second after the click sound.
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("MainGameObject").GetComponent("theGame").SendMessage("finishBonusTasks", amount);
        hideNotif();
    }

    public virtual void dropInPlace()
    {
        Vector3 myPos = transform.position;
        // Unlike congrats.dropInPlace, x is forced to 0 as well as y, since Start left the panel
        // at x = 20.
        iTween.MoveTo(gameObject, iTween.Hash("x", (0), "y", (0), "z", myPos.z, "time", (1f), "easetype", iTween.EaseType.easeInOutBack));
    }

    public virtual void hideNotif()
    {
        Vector3 myPos = startPos;
        iTween.MoveTo(gameObject, iTween.Hash("x", myPos.x, "y", myPos.y, "z", myPos.z, "time", (0.9f), "easetype", iTween.EaseType.easeInOutBack));
        Debug.Log("in getcoins hideNotif");
        GameObject.Find("MainGameObject").GetComponent("theGame").SendMessage("resetVisibleDiag");
    }
    
    public virtual void Main()
    {
	}
}
