/*
 * Pairs a string id with an audio clip; play finds the theGame component on MainGameObject and
 * sends it a playthis message carrying the clip.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class mysoundobj
{
    public string id;
    public AudioClip src;
    public mysoundobj(object id, object src)
    {
        this.id = (string)RuntimeServices.Coerce(id, typeof(string));
        this.src = (AudioClip)RuntimeServices.Coerce(src, typeof(AudioClip));
    }
    public virtual void play()
    {
        ((theGame)GameObject.Find("MainGameObject").GetComponent(typeof(theGame))).SendMessage("playthis", this.src);
    }
}
