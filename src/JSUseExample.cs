/*
 * Draws a Click button that sends a connect message to components on its own GameObject, and logs
 * the player connected and disconnected callbacks.
 */
using UnityEngine;

[System.Serializable]
public class JSUseExample : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Start () {
	}
	
	public virtual void OnGUI () 
	{	
		if(GUI.Button(new Rect(10,70,200,70),"Click"))
		{
			gameObject.SendMessage("ConnectToPlaySertivce");
		}
		
	}
	
	public virtual void PlayerConnectd()
	{
		Debug.Log("Player Connected Event received");
	}
	
	
	
	public virtual void  PlayerDisconected ()
	{
		Debug.Log("Player Disconected Event received");
	}
}
