/*
 * A click starts one spin whose prize is fixed up front from a random angle and wheelMapping; an
 * iTween rotation animates the wheel and calls doneSpin, which scales the prize by BonusMult and
 * sends it to MainGameObject as finishBonusTasks. found blocks more spins until startGame.
 */
using System.Collections;
using UnityEngine;

public class bonusgamewheel : MonoBehaviour {

	/// <summary>
	/// Prize per 20-degree sector; 18 sectors cover 360 degrees.
	/// </summary>
	int[] wheelMapping = {400,120,80,750,150,300,60,175,500,125,75,1000,120,200,90,600,100,250};
	int winAmt = 0;
	bool found = false;
	// Use this for initialization
	public void Start () {
		Vector3 pos = this.transform.position;
		pos.x = 15;
		this.transform.position = pos;
	}

	public void startGame(){
		found = false;
		showElements();
	}

	public void playBeep(){
		(GameObject.Find("BonusSelect").GetComponent(typeof (AudioSource)) as AudioSource).Play();
	}

	public void startSpin(){
		playBeep();
		Transform wheel = this.transform.Find("wheeloffortune");
		// This angle only sets where the wheel starts; the second draw decides the prize.
		float randpos = UnityEngine.Random.Range(0,360);
		
		wheel.transform.rotation = Quaternion.Euler(0, 0, randpos);
		randpos = UnityEngine.Random.Range(0,360);
		StartCoroutine(spinWheel(randpos));
		
		int numpositions = wheelMapping.Length;
		float correctpos = randpos /360;
		
		// Range(0, 360) on ints gives 0..359, so the index is 0..17: an angle of 100 gives
		// floor(100 / 360 × 18) = 5, a prize of 300.
		winAmt = wheelMapping[(int)Mathf.Floor(correctpos*numpositions)];
		found = true;
	}

	public void showElements() {
		Component[] listOfChildren = this.transform.GetComponentsInChildren(typeof(Renderer));
		foreach(Renderer child in listOfChildren){
			child.enabled=true;
			Debug.Log("Child name:"+child.name);
		}
	}

	public void clickFromCard(System.Object id) {
		Debug.Log("Click on Card! "+id);
		if(found == false)
			startSpin();
	}

	public void doneSpin() {
		Debug.Log("Done Spin!!!");
		float GBMult = (GameObject.Find("MainGameObject").GetComponent(typeof (theGame)) as theGame).Game.BonusMult;
		float bonusReward =  1.0f * winAmt;
		bonusReward *= GBMult;
		GameObject.Find("MainGameObject").GetComponent("theGame").SendMessage("finishBonusTasks", bonusReward);
	}

	public IEnumerator spinWheel(float targetNumber) {
		Transform gmo = this.transform.Find("wheeloffortune");
		Transform marker = this.transform.Find("marker");
		// 1800 is five full turns, so the wheel ends at the same angle as targetNumber.
		iTween.RotateTo(gmo.gameObject, iTween.Hash("z", (targetNumber+1800),
			 "time", 5f,
			 "easetype", iTween.EaseType.easeOutCubic,
			 "oncompletetarget", gameObject,
			 "oncomplete", "doneSpin"));
		iTween.RotateTo(marker.gameObject, iTween.Hash("z", -30,
			 "time", .5f,
			 "easetype", iTween.EaseType.easeInOutSine));
		yield return new WaitForSeconds(4.25f);
		iTween.RotateTo(marker.gameObject, iTween.Hash("z", 0,
			 "time", 1,
			 "easetype", iTween.EaseType.easeOutElastic));
	}

}
