/*
 * Clicking this notification button plays beep2, tells notification to hideNotif, waits one
 * second, then sends this object's name to theGame's buttonHandler.
 */
using System.Collections;
using UnityEngine;

public class buyfromnotif : MonoBehaviour {
	// Use this for initialization
	public void Start() {
	
	}

	public IEnumerator OnMouseUp()
	{
		(GameObject.Find("MainGameObject").GetComponent(typeof (theGame)) as theGame).beep2.play();
		GameObject.Find("notification").SendMessage("hideNotif");
		//Hide notification
		Component GObj = GameObject.Find("MainGameObject").GetComponent("theGame");
		Debug.Log("Name of button:"+this.name);
		yield return new WaitForSeconds(1);
		GObj.SendMessage ("buttonHandler", this.name);
	}

}
