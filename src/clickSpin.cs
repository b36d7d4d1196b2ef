using UnityEngine;

public class clickSpin : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
			
	}

	public void OnMouseUp()
	{
		Component GObj = GameObject.Find("MainGameObject").GetComponent("theGame");
		Debug.Log("Name of button:"+this.name+" z:"+this.transform.position.z);
		// This object's name is the value sent, so renaming it changes the request.
		GObj.SendMessage ("buttonHandler", this.name);
	}

}
