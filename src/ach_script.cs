/*
 * Lets a notification icon slide back to the position it had at start, when it is clicked or when
 * the back-button path calls it. Returning it also plays the close sound on MainGameObject, hides
 * the banner ad and sends resetVisibleDiag to MainGameObject.
 */
using UnityEngine;

[System.Serializable]
public class ach_script : MonoBehaviour {
	
	private Vector3 startPos;
	
	// Use this for initialization
	public virtual void Start () {
		// Captured once at Start, so hideNotif returns the icon to this position and not to
		// wherever it was when clicked.
		startPos = gameObject.transform.position;
	}
	
	public virtual void OnMouseUp() {
		((theGame)((GameObject.Find("MainGameObject")).GetComponent(typeof(theGame)))).sclose.play();
			Transform iconTransform = gameObject.transform;
							hideNotif(iconTransform.gameObject);
	}
	
	public virtual void  hideNotif ( GameObject gmo  ){
	Debug.Log("In hideNotif of ach_script...");
	// The move takes 0.9 seconds with an ease that overshoots before settling.
	iTween.MoveTo(gmo, iTween.Hash("x", startPos.x, "y", startPos.y, "z",startPos.z, "time", 0.9f, "easetype", iTween.EaseType.easeInOutBack));
		GameObject.Find("bannerAd").GetComponent("AdsDemo").SendMessage("hideAd");
		GameObject.Find("MainGameObject").GetComponent("theGame").SendMessage("resetVisibleDiag");

	}
	
	public virtual void  hideNotifFromBackButton (){
	Transform iconTransform = gameObject.transform;
		hideNotif(iconTransform.gameObject);
	}
}
