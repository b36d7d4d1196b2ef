/*
 * Shows a payout banner: IncreaseBalance writes the amount into the bonusWin TextMesh, switches
 * this object's renderer on and tweens it down into view. A click tweens it back to the position
 * captured in Start and hands input back to theGame. Start must run before IncreaseBalance, since
 * it caches both the TextMesh and the return position.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class congrats : MonoBehaviour
{
    bool increasing;
    public GameObject bonusWin;
    TextMesh bonusWinText;
    float origPosX;
    Vector3 startPos;

    public virtual void Start ()
    {
        startPos = transform.position;
        origPosX = transform.position.x;
        bonusWinText = (TextMesh) bonusWin.GetComponent(typeof(TextMesh));
    }

    public virtual void OnMouseUp ()
    {
        ((theGame) GameObject.Find("MainGameObject").GetComponent(typeof(theGame))).sclose.play();
        hideNotif();
        ((theGame) GameObject.Find("MainGameObject").GetComponent(typeof(theGame))).buttonsActive = true;
        ((theGame) GameObject.Find("MainGameObject").GetComponent(typeof(theGame))).anyNotificationsOnScreen = false;
    }

    public virtual void dropInPlace()
    {
        Vector3 myPos = transform.position;
        // Only y changes: x and z are kept, so the banner drops straight down to y = 0 over one
        // second.
        iTween.MoveTo(gameObject, iTween.Hash("x", myPos.x, "y", (0), "z", myPos.z, "time", (1f), "easetype", iTween.EaseType.easeInOutBack));
    }

    public virtual void IncreaseBalance(float amount)
    {
        // Every payout from theGame.finishBonusTasks is shown here.
        bonusWinText.text = amount.ToString();
        // toggleShow only ever enables the renderer, so a repeated payout leaves it visible.
        // Hiding is done by hideNotif moving the banner away, not by disabling it.
        toggleShow(renderer);
        dropInPlace();
    }

    public virtual void hideNotif()
    {
        Vector3 myPos = startPos;
        iTween.MoveTo(gameObject, iTween.Hash("x", myPos.x, "y", myPos.y, "z", myPos.z, "time", (0.9f), "easetype", iTween.EaseType.easeInOutBack));
        // Also tells the AdsDemo component on the bannerAd object, by name through SendMessage, to
        // hide its ad.
        GameObject.Find("bannerAd").GetComponent("AdsDemo").SendMessage("hideAd");
    }

    public virtual void toggleShow(Renderer a)
    {
        if (!a.enabled)
            {a.enabled = true;}
    }

    public virtual void Main()
    {
	}
}
