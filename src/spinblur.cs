/*
 * While isSpinning is true, scrolls the renderer's main texture vertically with elapsed time to
 * give a spinning blur.
 */
using System;
using UnityEngine;
[Serializable]
public class spinblur : MonoBehaviour
{
    public bool isSpinning;
    public float tOffset;
    private Vector3 initPosition;
    private float ran;
    public spinblur()
    {
        this.isSpinning = true;
    }
    public virtual void Start()
    {
        this.initPosition = this.transform.position;
    }
    public virtual void Update()
    {
        if (this.isSpinning)
        {
            // Uses absolute Time.time, so after a pause the offset jumps to the current time
            // rather than continuing from where it stopped.
            this.renderer.material.mainTextureOffset = new Vector2(0, Time.time + this.ran);
        }
    }
    public virtual void Main()
    {
    }
}
