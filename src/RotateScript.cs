using UnityEngine;

public class RotateScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// Spin speed depends on the object name; FixedUpdate makes it per physics step, not per
		// frame.
		if (this.gameObject.name.Contains("Shield")){
			transform.Rotate (0,0.5f,0);					//For shield
		}else if (this.gameObject.name.Contains("Coin2X")){
			transform.Rotate (0.5f,0,0);					//For 2x coins
		}else if(this.gameObject.name.Contains("DizyEffect")){
			transform.Rotate (0,-10,0);						//for rotation of carrots
			
		}
	}
}
