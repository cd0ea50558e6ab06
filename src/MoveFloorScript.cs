/*
 * A track piece that frees itself once the player is 100 or more units ahead of it on z, clearing
 * isUsed so this fires once per use and passing its z to FloorManager.UpdateTrack. rearrangeHurdle
 * moves it to the given z plus 400, resets each hurdle generator and passes the power-up point's z
 * to powerScript.
 */
using UnityEngine;

public class MoveFloorScript : MonoBehaviour {

	private GameObject player;
	public bool isUsed;
	public GameObject prefab;
	public HurdleGenerator[] hurdlePlacer;
	public Transform PowerUpsPoint;
	public InstantiatePowerUps powerScript;
	private FloorManager floorManager;


	// Use this for initialization
	void  Start (){
		floorManager = GameObject.Find("FloorManager").GetComponent<FloorManager>();
		foreach(Transform child in gameObject.GetComponentsInChildren<Transform>()){
			child.gameObject.isStatic = false;
		}
		player = GameObject.FindGameObjectWithTag("Player");

	}
	
	// Update is called once per frame
	void  Update (){
		if (player.transform.position.z - transform.position.z >= 100 && isUsed){
				isUsed = false;
			floorManager.UpdateTrack(transform.position.z);
		}
	}
	public void rearrangeHurdle(float z){
		transform.position = new Vector3(transform.position.x,transform.position.y,z+400);
		for (int i = 0; i < hurdlePlacer.Length; i++) {
			hurdlePlacer[i].resetHurdle();
		}
		powerScript.UpdatePowerUps(PowerUpsPoint.position.z);
		}
}
