/*
 * Logs the screen width, height and aspect ratio once at start.
 */
using UnityEngine;

[System.Serializable]
public class backgroundcamera : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Start () {

		Debug.Log("Screen width:"+ Screen.width);
		Debug.Log("Screen height:"+ Screen.height);		
		float aratio = Screen.width * 1.0f/Screen.height;
		// Rounded to three decimals, so 1920 by 1080 logs 1.778.
		Debug.Log("Aspect ratio:"+ Mathf.Round(aratio*1000)/1000);
	}
}
