/*
 * Adds no behaviour, since its constructor, Start and Main are all empty.
 */
using System;
using UnityEngine;
[Serializable]
public class splashscript : MonoBehaviour
{
    public splashscript()
    {
    }
    public virtual void Start()
    {
    }
    public virtual void Main()
    {
    }
}
