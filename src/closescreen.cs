/*
 * Close button inside a panel: it sits one unit lower in z than its parent and records the
 * parent's starting position. Clicking it tweens the parent back there, hides the parent's
 * renderers after a second, reactivates the game's buttons, and on a new level calls showPromo
 * when the panel is a BonusGame one.
 */
using System.Collections;
using UnityEngine;

public class closescreen : MonoBehaviour {
	
	Vector3 startPos;
	public void Start() {
		//need parent z position, transparent is a child object of the parent
		Vector3 pos = this.transform.position;
		pos.z = this.gameObject.transform.parent.transform.position.z-1;
		this.transform.position = pos;
		startPos = this.gameObject.transform.parent.transform.position;
	}

	public IEnumerator OnMouseUp()
	{
		(GameObject.Find("MainGameObject").GetComponent(typeof (theGame)) as theGame).sclose.play();
		Transform gmo = this.gameObject.transform.parent;
		hideNotif(gmo.gameObject);
		// The one-second wait outlasts the 0.9-second move, so renderers turn off after the panel
		// has slid back.
		yield return new WaitForSeconds(1);
	
		Component [] listOfChildren = gmo.GetComponentsInChildren(typeof(Renderer));
		foreach(Renderer child in listOfChildren){
			child.enabled=false;
		}

		theGame GObj = (GameObject.Find("MainGameObject").GetComponent(typeof (theGame)) as theGame);
		GObj.buttonsActive = true;
		GObj.backButtonActive = false;
		if(GObj.Game.NewLevel && gmo.name.Contains("BonusGame"))
		{
			Debug.Log("New Level!!!!!!");
			GObj.SendMessage ("showPromo");
		}

	}

	public void hideNotif(GameObject gmo){
		Debug.Log("In hideNotif of closescreen...");
		var targetPos = startPos;
		iTween.MoveTo(gmo.gameObject, iTween.Hash("x", targetPos.x, "y", targetPos.y, "z", targetPos.z,  "time", .9f,
			 "easetype", iTween.EaseType.easeInOutBack));
		(GameObject.Find("MainGameObject").GetComponent(typeof (theGame)) as theGame).buttonsActive = true;
		//hideAd
		GameObject.Find("bannerAd").GetComponent("AdsDemo").SendMessage("hideAd");
		GameObject.Find("MainGameObject").GetComponent("theGame").SendMessage ("resetVisibleDiag");
	}

}
