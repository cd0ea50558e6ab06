using UnityEngine;

public class TruckAnim : MonoBehaviour {

	Animation anim;
	private bool oneTime;
 	// Use this for initialization 
	void Start () {
		oneTime = false;
		anim = GetComponent<Animation>();
	}
	
	// Update is called once per frame 
	void Update () {
		// Plays once, as soon as startGame goes false, and removes the truck 5 s later.
		if(gamemanager.startGame == false &&  oneTime == false){
			anim.Play();
			oneTime = true;
			Invoke("DestroyTruck",5);
		}
	}
	void DestroyTruck(){
		DestroyObject(this.gameObject);
		
	}

	void SpeedUpTruck(){
		// Raises the animation clip to 1.75 times normal speed.
		anim["Take 001"].speed=(1.75f);
	}

}
