/*
 * Scrolls an NGUI object downward at scrollSpeed units per second while spinning, then snaps it
 * back to its starting y once it has passed below -1667. startSpin and stopSpin set the flag and
 * also activate or deactivate the whole object.
 */
using System;
using UnityEngine;
[Serializable]
public class spinblurNGUI : MonoBehaviour
{
    public bool isSpinning;
    public float tOffset;
    private Vector3 initPosition;
    private float ran;
    public float scrollSpeed;
    public spinblurNGUI()
    {
        this.isSpinning = true;
        this.scrollSpeed = 100;
    }
    public virtual void Start()
    {
        this.initPosition = this.transform.localPosition;
        this.tOffset = this.initPosition.y;
        // Range with int arguments gives 0 to 3506, so each instance starts up to 3506 units below
        // its initial y and reels fall out of step.
        this.ran = ((float)UnityEngine.Random.Range(0, 3507));
        this.tOffset -= this.ran;
    }
    public virtual void startSpin()
    {
        this.isSpinning = true;
        NGUITools.SetActive(this.gameObject, true);
    }
    public virtual void stopSpin()
    {
        this.isSpinning = false;
        NGUITools.SetActive(this.gameObject, false);
    }
    public virtual void Update()
    {
        if (this.isSpinning)
        {
            // With the default speed of 100 at 60 frames per second this moves about 1.67 units
            // per frame.
            this.tOffset += -1 * this.scrollSpeed * Time.deltaTime;
            // Tests the position written on the previous frame, so the reset lands one frame after
            // crossing -1667.
            if (!(this.transform.localPosition.y >= -1667))
            {
                // Wraps back to the original position; the random start only offsets the first pass.
                this.tOffset = this.initPosition.y;
            }
            this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.tOffset, this.transform.localPosition.z);
        }
    }
    public virtual void Main()
    {
    }
}
