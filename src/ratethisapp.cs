/*
 * Runs a panel that rests at x = 20, slides to the origin when startScreen runs and slides back on
 * any click, reporting its visibility to theGame on MainGameObject; clickFromCard also opens a web
 * page and sends triggerFreeCoinsForRating before hiding.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class ratethisapp : MonoBehaviour
{
	
	private Vector3 startPos;
		
	public ratethisapp()
	{
	}

	public virtual void Start()
	{
		Vector3 vector = this.transform.position;
		vector.x = 20;
		this.transform.position = vector;
		// startPos is read after the x shift, so hideNotif returns the panel to x = 20 with its
		// original y and z.
		this.startPos = this.transform.position;
	}

	public virtual void startScreen()
	{
		this.dropInPlace();
		((SpriteRenderer)this.gameObject.GetComponent(typeof(SpriteRenderer))).enabled = true;
		GameObject.Find("MainGameObject").GetComponent("theGame").SendMessage("setVisibleDiag", "ratethisapp");
	}

	public virtual void OnMouseUp()
	{
		this.clickedOnOther();
	}

	public virtual void clickFromCard(object a)
	{
		Debug.Log("clickedOn!");
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.slotsapp");
		// This SendMessage goes to every component on MainGameObject, not only theGame as the
		// other calls do.
		GameObject.Find("MainGameObject").SendMessage("triggerFreeCoinsForRating");
		this.hideNotif();
	}

	public virtual void clickedOnOther()
	{
		this.hideNotif();
	}

	public virtual void dropInPlace()
	{
		Vector3 vector = this.transform.position;
		// Only z is kept from the current position; x and y ease to 0 over one second.
		iTween.MoveTo(this.gameObject, new Hash
		{
			{
				"x",
				0
			},
			{
				"y",
				0
			},
			{
				"z",
				vector.z
			},
			{
				"time",
				1f
			},
			{
				"easetype",
				iTween.EaseType.easeInOutBack
			}
		});
	}

	public virtual void hideNotif()
	{
		Vector3 vector = this.startPos;
		iTween.MoveTo(this.gameObject, new Hash
		{
			{
				"x",
				vector.x
			},
			{
				"y",
				vector.y
			},
			{
				"z",
				vector.z
			},
			{
				"time",
				0.9f
			},
			{
				"easetype",
				iTween.EaseType.easeInOutBack
			}
		});
		GameObject.Find("MainGameObject").GetComponent("theGame").SendMessage("resetVisibleDiag");
	}

	public virtual void Main()
	{
	}
}
