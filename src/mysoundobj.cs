using System;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class mysoundobj
{
    public string id;
    public AudioClip src;
    /// <summary>
    /// Arguments are coerced through Boo runtime services, so anything convertible to string or
    /// AudioClip is accepted.
    /// </summary>
    public mysoundobj(object id, object src)
    {
        mysoundobj mysoundobj = this;
        object obj2 = id;
        if (!(obj2 is string)) obj2 = RuntimeServices.Coerce(obj2, typeof(string));
        mysoundobj.id = (string)obj2;
        mysoundobj mysoundobj2 = this;
        object obj3 = src;
        if (!(obj3 is AudioClip)) obj3 = RuntimeServices.Coerce(obj3, typeof(AudioClip));
        mysoundobj2.src = (AudioClip)obj3;
    }
    /// <summary>
    /// Needs an object named MainGameObject carrying theGame, which must handle playthis.
    /// </summary>
    public virtual void play()
    {
        ((theGame)GameObject.Find("MainGameObject").GetComponent(typeof(theGame))).SendMessage("playthis", this.src);
    }
}
