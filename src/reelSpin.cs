/*
 * Drives one slot reel's spin: startSpin hides the reel's symbol renderers, starts the blur script
 * and runs finishSpin, which lifts the reel, waits, then shows the symbols again and settles the
 * reel back to y = 0 with a stop sound. The reel whose reelID is 4 also watches its own isSpinning
 * flag in Update and, once its spin ends, sends finishSpinTasks to theGame on MainGameObject.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class reelSpin : MonoBehaviour
{
	public virtual void Start()
	{
		UnityEngine.Debug.Log(RuntimeServices.op_Addition("Reel ID:", this.reelID));
		UnityEngine.Debug.Log(RuntimeServices.op_Addition("spinblurlScript:", this.spinblurlScript.isSpinning));
	}

	public virtual void Update()
	{
		// Arming only while spinning makes the notice fire once per spin: the flag stays set until
		// isSpinning drops, then the next block clears it and sends finishSpinTasks a single time.
		if (this.reelID == 4 && this.isSpinning && !this.isWatingToStop)
		{
			this.isWatingToStop = true;
		}
		if (this.isWatingToStop && !this.isSpinning)
		{
			this.isWatingToStop = false;
			Component component = GameObject.Find("MainGameObject").GetComponent("theGame");
			component.SendMessage("finishSpinTasks");
		}
	}

	public virtual void OnMouseUp()
	{
	}

	public virtual void startSpin()
	{
		UnityEngine.Debug.Log("In reelSpin startSpin...");
		this.hideChildren(true);
		this.isSpinning = true;
		// Only reel 1 plays the start sound on the Reels object, so startSpin on other reels adds
		// no sound.
		if (this.reelID == 1)
		{
			this.playStartSpin();
		}
		this.spinblurlScript.startSpin();
		this.StartCoroutine(this.finishSpin());
	}

	public virtual void playStartSpin()
	{
		AudioSource audioSource = (AudioSource)GameObject.Find("Reels").GetComponent(typeof(AudioSource));
		audioSource.Play();
	}

	public virtual void hideChildren(object todo)
	{
		Component[] componentsInChildren = this.transform.Find("ReelHolder").GetComponentsInChildren(typeof(Renderer));
		foreach (Renderer renderer in componentsInChildren)
		{
			renderer.enabled = !RuntimeServices.ToBool(todo);
		}
	}

	public virtual void updateSymbols()
	{
	}

	public virtual IEnumerator finishSpin()
	{
		// With animations skipped, this spin's wait shrinks to 0.1 s.
		float duration = this.spinDuration;
		if (((theGame)GameObject.Find("MainGameObject").GetComponent(typeof(theGame))).scipAnim)
		{
			duration = 0.1f;
		}
		// The position is saved before the lift so the settle move restores the same x and z.
		this.myPosition = this.gameObject.transform.position;
		iTween.MoveTo(this.gameObject, new Hash
		{
			{
				"x",
				this.myPosition.x
			},
			{
				"y",
				this.reelDropHeight
			},
			{
				"z",
				this.myPosition.z
			},
			{
				"time",
				0.1f
			},
			{
				"easetype",
				iTween.EaseType.linear
			}
		});
		yield return new WaitForSeconds(duration);
		// Clearing isSpinning here is what the reel with ID 4 detects in Update to send
		// finishSpinTasks.
		this.isSpinning = false;
		this.spinblurlScript.stopSpin();
		this.hideChildren(false);
		iTween.MoveTo(this.gameObject, new Hash
		{
			{
				"x",
				this.myPosition.x
			},
			{
				"y",
				0
			},
			{
				"z",
				this.myPosition.z
			},
			{
				"time",
				1f
			},
			{
				"easetype",
				iTween.EaseType.easeOutElastic
			}
		});
		this.audio.clip = this.spinstop;
		this.audio.Play();
	}

	public virtual void Main()
	{
	}

	public bool isSpinning;

	public int reelID;

	public Transform tr;

	public Vector3 velocity = Vector3.zero;

	public float groundPos;

	public float sleepThreshold = 0.0025f;

	public float bounceCooef = 0.6f;

	public float gravity = -9.8f;

	public float reelDropHeight = 0.5f;

	public AudioClip spinstop;

	public spinblurNGUI spinblurlScript;

	public float spinDuration = 1f;

	private bool isWatingToStop;

	private Vector3 myPosition;
}
