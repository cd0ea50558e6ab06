/*
 * Holds the Animator's "Anim" at 1; DeActivateAnim sets it to 0, and 0.45 s later restores 1 and
 * hides the panel.
 */
using UnityEngine;

public class PanelDeactiveScript : MonoBehaviour {


Animator anim;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		anim.SetInteger("Anim",1);
	}

	public void DeActivateAnim(){
		anim.SetInteger("Anim",0);
		Invoke("DisablePanel",0.45f);
	}
	void DisablePanel(){
		anim.SetInteger("Anim",1);
		this.gameObject.SetActive(false);
	}
}
