using UnityEngine;

public class ShadowScript : MonoBehaviour {
	private MeshRenderer meshRendrer;
	// Use this for initialization
	void Start () {
		meshRendrer = gameObject.GetComponent<MeshRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// While the magnet is on, the plain shadow is swapped for child 0, so this object needs at
		// least one child.
		if (PowerUpsTrigger.magnet){
			meshRendrer.enabled = false;
			transform.GetChild(0).gameObject.SetActive(true);
		}
		else{
			meshRendrer.enabled = true;
			transform.GetChild(0).gameObject.SetActive(false);
		}
	}
}
