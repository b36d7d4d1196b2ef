/*
 * On click, asks theGame to run hideAchTable, with no receiver required.
 */
using UnityEngine;

public class clickNGUI : MonoBehaviour {
	public void OnClick(){
		Debug.Log("Clicked!");
		GameObject.Find("MainGameObject").GetComponent("theGame").SendMessage("hideAchTable", SendMessageOptions.DontRequireReceiver);
	}

}
