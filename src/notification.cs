/*
 * Dismissible notification: a click plays theGame's close sound, and hideNotif tweens the object
 * back to the position captured in Start. hideNotif then turns off sparkles, resets theGame's
 * notification, button and back-button flags and hides the banner ad. updateNSprite changes the
 * picture on the separate nsprite object, not on this one.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class notification : MonoBehaviour
{
    Vector3 startPos;
    public Sprite[] notifSprites;
    
    public virtual void Start()
    {
        startPos = transform.position;
    }

    public virtual void OnMouseUp()
    {
        ((theGame) GameObject.Find("MainGameObject").GetComponent(typeof(theGame))).sclose.play();
        hideNotif();
    }

    public virtual void hideNotif()
    {
        Vector3 myPos = startPos;
        iTween.MoveTo(gameObject, iTween.Hash("x", myPos.x, "y", myPos.y, "z", myPos.z, "time", (0.9f), "easetype", iTween.EaseType.easeInOutBack));
        GameObject.Find("MainGameObject").GetComponent("theGame").SendMessage("showSparkles", (false));
        ((theGame) GameObject.Find("MainGameObject").GetComponent(typeof(theGame))).anyNotificationsOnScreen = false;
        ((theGame) GameObject.Find("MainGameObject").GetComponent(typeof(theGame))).buttonsActive = true;
        ((theGame) GameObject.Find("MainGameObject").GetComponent(typeof(theGame))).backButtonActive = false;
        GameObject.Find("bannerAd").GetComponent("AdsDemo").SendMessage("hideAd");
    }

    /// <summary>
    /// i indexes notifSprites directly, so it must lie in the range 0 to notifSprites.Length - 1.
    /// </summary>
    public virtual void updateNSprite(  int i )
    {
        ((SpriteRenderer) GameObject.Find("nsprite").GetComponent(typeof(SpriteRenderer))).sprite = notifSprites[i];
    }

    public virtual void Main()
    {
	}
}
