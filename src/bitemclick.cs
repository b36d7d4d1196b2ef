/*
 * On mouse release, sends this object's name to clickFromCard on its parent's components.
 */
using UnityEngine;

[System.Serializable]
public class bitemclick : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	public virtual void OnMouseUp() {
		
		Transform wholeCards = gameObject.transform.parent;
		wholeCards.SendMessage("clickFromCard", this.name);
				
	}
}
