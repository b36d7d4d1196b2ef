/*
 * Mouse-up handler for slider buttons. On release it plays the game's beep2 sound and sends a
 * message to its grandparent object: slideRight or slideLeft for the two named buttons, slideClick
 * for any other name. It then ignores clicks for half a second.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class sliderbuttons : MonoBehaviour
{
    private bool clickAllowed;
    public sliderbuttons()
    {
        this.clickAllowed = true;
    }
    public virtual void Start()
    {
    }
    public virtual IEnumerator OnMouseUp()
    {
        if (this.clickAllowed)
        {
            ((theGame)GameObject.Find("MainGameObject").GetComponent(typeof(theGame))).beep2.play();
            // Blocks re-entry until this coroutine resumes after the wait below.
            this.clickAllowed = false;
            if (this.name == "SlideButtonRight")
            {
                this.callSlide("Right");
            }
            else
            {
                if (this.name == "SlideButtonLeft")
                {
                    this.callSlide("Left");
                }
                else
                {
                    this.callSlide("Click");
                }
            }
            // Releases after the wait still reach OnMouseUp but fall through the guard, so they
            // are dropped rather than queued.
            yield return new WaitForSeconds(0.5f);
            this.clickAllowed = true;
        }
        yield break;
    }
    public virtual void callSlide(object d)
    {
        GameObject gameObject = this.transform.parent.parent.gameObject;
        // The message name is built by concatenation, for example "Left" gives slideLeft, so the
        // grandparent must define that method.
        gameObject.SendMessage((RuntimeServices.op_Addition("slide", d)));
    }
    public virtual void Main()
    {
    }
}
