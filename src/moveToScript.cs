using UnityEngine;

public class moveToScript : MonoBehaviour {

	// Use this for initialization
	public int distance;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Waits until six MeshCombine objects have combined, then moves once and removes only this
		// component.
		if( MeshCombine.count >= 6){
			transform.position =new Vector3(0,0,distance);
			Destroy(this);
		}
	}
	
	

}
