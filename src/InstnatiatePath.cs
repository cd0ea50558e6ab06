/*
 * Keeps a pool of eight track pieces and, each time this object's trigger meets a collider whose
 * name contains "Plane", moves one random free piece so it continues from that collider. Placement
 * depends on whether the collider's name and the chosen piece's name contain "Both", "Left" or
 * "Righ". Position is an offset from the collider, either along its heading or along a world axis.
 * Rotation copies the collider's and is then adjusted by 90 or 180 degrees. The str field carries
 * a name fragment from one pick to the next, and isUsed marks pieces that are in place.
 */
using UnityEngine;

public class InstnatiatePath : MonoBehaviour {

	public GameObject[] tracks;
	
	private GameObject[] instantiatedTracks;
	private float distance;
	private string str;
	// Use this for initialization
	void  Start (){
		// The first pick after start skips any piece whose name contains "Righ".
		str = "Righ";
		instantiatedTracks = new GameObject[8];
		for (int track = 0; track < 8; track++){
			
			// track/2 maps indices 0..7 to prefabs 0,0,1,1,2,2,3,3, giving two copies of each of
			// the first four prefabs, so tracks needs at least four entries.
			instantiatedTracks[track] = Instantiate(tracks[track/2],Vector3.zero,Quaternion.identity);
		}
		distance = 715.5f;
	}
	
	// Update is called once per frame
	void  Update (){
	}
	
	void  OnTriggerEnter ( Collider other  ){
		if (other.name.Contains("Plane")){
			int rnd = 0;
			// Draws until a piece is neither in use nor named with str, so the loop ends only when
			// at least one such piece exists among the eight.
			do{
			 rnd = Random.Range(0,8);
				}while(instantiatedTracks[rnd].GetComponent<MoveFloorScript>().isUsed== true || instantiatedTracks[rnd].name.Contains(str));
			
			// For a turning piece, str becomes the four characters at index 5 of its name, which
			// the next pick avoids; a straight piece with yaw 0 sets "Right" instead, and any
			// other piece leaves str unchanged.
			if (instantiatedTracks[rnd].name.Contains("Left") || instantiatedTracks[rnd].name.Contains("Righ")){
				str =instantiatedTracks[rnd].name.Substring(5,4);
				print(str);
			}else if(instantiatedTracks[rnd].transform.rotation.eulerAngles.y == 0){
				str = "Right";
			}
			
			// Taken when the collider is itself tagged Both, Left or Righ; the inner branches
			// split on whether the chosen piece is tagged too.
			if (other.name.Contains("Both") ||other.name.Contains("Left")||other.name.Contains("Righ")){
				if(instantiatedTracks[rnd].name.Contains("Both") ||instantiatedTracks[rnd].name.Contains("Left") || instantiatedTracks[rnd].name.Contains("Righ")){
					instantiatedTracks[rnd].transform.rotation  = other.transform.rotation;
				if (other.name.Contains("Left")){
					instantiatedTracks[rnd].transform.Rotate(new Vector3(0,-90,0));
					// Offset along the collider's heading is x + d·sin(yaw), z + d·cos(yaw); with
					// d = 51.25 and yaw 90 the piece lands 51.25 units along +x with z unchanged,
					// and the Righ branch below subtracts, placing it the same distance the other
					// way.
					instantiatedTracks[rnd].transform.position = new Vector3(other.transform.position.x + 51.25f *Mathf.Sin(other.transform.rotation.eulerAngles.y* Mathf.PI/180),0,other.transform.position.z+ 51.25f*Mathf.Cos(other.transform.rotation.eulerAngles.y* Mathf.PI/180));
				}else if (other.name.Contains("Righ")){
					instantiatedTracks[rnd].transform.Rotate(new Vector3(0,90,0));
					instantiatedTracks[rnd].transform.position = new Vector3(other.transform.position.x - 51.25f *Mathf.Sin(other.transform.rotation.eulerAngles.y* Mathf.PI/180),0,other.transform.position.z- 51.25f*Mathf.Cos(other.transform.rotation.eulerAngles.y* Mathf.PI/180));
				}
					// Marking the piece used keeps it out of later picks until MoveFloorScript
					// clears the flag once the player is 100 units past it.
					instantiatedTracks[rnd].GetComponent<MoveFloorScript>().isUsed = true;
				}else {
					instantiatedTracks[rnd].transform.rotation  = other.transform.rotation;
					if (other.name.Contains("Left")){
							// A yaw copied from the collider that falls between 178 and 182
							// degrees is turned by another 180, bringing the straight piece back
							// to about 0.
							if (instantiatedTracks[rnd].transform.rotation.eulerAngles.y >= 178 ){
								if (instantiatedTracks[rnd].transform.rotation.eulerAngles.y <= 182){
									instantiatedTracks[rnd].transform.Rotate(new Vector3(0,180,0));
								}
							}
						if (instantiatedTracks[rnd].transform.rotation.eulerAngles.y >= 268 ){
								if (instantiatedTracks[rnd].transform.rotation.eulerAngles.y <= 272){
									instantiatedTracks[rnd].transform.Rotate(Vector3.zero);
								}
							}
						instantiatedTracks[rnd].transform.position = new Vector3(other.transform.position.x + 100f *Mathf.Sin(other.transform.rotation.eulerAngles.y* Mathf.PI/180),0,other.transform.position.z+ 100*Mathf.Cos(other.transform.rotation.eulerAngles.y* Mathf.PI/180));
					}else if (other.name.Contains("Righ")){
						if (instantiatedTracks[rnd].transform.rotation.eulerAngles.y >= 178 ){
								if (instantiatedTracks[rnd].transform.rotation.eulerAngles.y <= 182){
									instantiatedTracks[rnd].transform.Rotate(new Vector3(0,180,0));
								}
							}
						if (instantiatedTracks[rnd].transform.rotation.eulerAngles.y >= 268 ){
								if (instantiatedTracks[rnd].transform.rotation.eulerAngles.y <= 272){
									instantiatedTracks[rnd].transform.Rotate(new Vector3(0,180,0));
								}
						}
						instantiatedTracks[rnd].transform.position = new Vector3(other.transform.position.x - 100f *Mathf.Sin(other.transform.rotation.eulerAngles.y* Mathf.PI/180),0,other.transform.position.z- 100*Mathf.Cos(other.transform.rotation.eulerAngles.y* Mathf.PI/180));
					}else{
						instantiatedTracks[rnd].transform.position = new Vector3(other.transform.position.x - 100f *Mathf.Sin(other.transform.rotation.eulerAngles.y* Mathf.PI/180),0,other.transform.position.z- 100*Mathf.Cos(other.transform.rotation.eulerAngles.y* Mathf.PI/180));
						}
					instantiatedTracks[rnd].GetComponent<MoveFloorScript>().isUsed = true;
				}
			}else if(instantiatedTracks[rnd].name.Contains("Both") ||instantiatedTracks[rnd].name.Contains("Left") || instantiatedTracks[rnd].name.Contains("Righ")){
					instantiatedTracks[rnd].transform.rotation  = other.transform.rotation;
				if (other.name.Contains("Left")){
					instantiatedTracks[rnd].transform.Rotate(new Vector3(0,90,0));
					instantiatedTracks[rnd].transform.position = new Vector3(other.transform.position.x - 100f,0,other.transform.position.z);
				}else if (other.name.Contains("Righ")){
					instantiatedTracks[rnd].transform.Rotate(new Vector3(0,90,0));
					instantiatedTracks[rnd].transform.position = new Vector3(other.transform.position.x + 100f,0,other.transform.position.z);
				}else if (instantiatedTracks[rnd].name.Contains("Left")){
					instantiatedTracks[rnd].transform.Rotate(new Vector3(0,-90,0));
					instantiatedTracks[rnd].transform.position = new Vector3(other.transform.position.x + 51.25f *Mathf.Sin(other.transform.rotation.eulerAngles.y* Mathf.PI/180),0,other.transform.position.z+ 51.25f*Mathf.Cos(other.transform.rotation.eulerAngles.y* Mathf.PI/180));
				}
				else if (instantiatedTracks[rnd].name.Contains("Righ")){
					instantiatedTracks[rnd].transform.Rotate(new Vector3(0,-90,0));
					instantiatedTracks[rnd].transform.position = new Vector3(other.transform.position.x + 51.25f *Mathf.Sin(other.transform.rotation.eulerAngles.y* Mathf.PI/180),0,other.transform.position.z+ 51.25f*Mathf.Cos(other.transform.rotation.eulerAngles.y* Mathf.PI/180));
				}
				instantiatedTracks[rnd].GetComponent<MoveFloorScript>().isUsed = true;
			
			}else {
				instantiatedTracks[rnd].transform.rotation  = other.transform.rotation;
					if (other.name.Contains("Left")){
						instantiatedTracks[rnd].transform.position = new Vector3(other.transform.position.x - 100f,0,other.transform.position.z);
						if (instantiatedTracks[rnd].transform.rotation.eulerAngles.y == 180){
							instantiatedTracks[rnd].transform.rotation = Quaternion.identity;
						}
					}else if (other.name.Contains("Righ")){
						instantiatedTracks[rnd].transform.position = new Vector3(other.transform.position.x + 100f,0,other.transform.position.z);
						if (instantiatedTracks[rnd].transform.rotation.eulerAngles.y == 180){
							instantiatedTracks[rnd].transform.rotation = Quaternion.identity;
						}
					}else {
						// The piece goes 100 units ahead along the collider's heading; at yaw 180,
						// sin is about 0 and cos is -1, so z drops by 100, x stays put, and the
						// piece is then turned by 180 to face yaw 0.
						instantiatedTracks[rnd].transform.position = new Vector3(other.transform.position.x + 100f *Mathf.Sin(other.transform.rotation.eulerAngles.y* Mathf.PI/180),0,other.transform.position.z+ 100*Mathf.Cos(other.transform.rotation.eulerAngles.y* Mathf.PI/180));
						if (instantiatedTracks[rnd].transform.rotation.eulerAngles.y == 180){
							instantiatedTracks[rnd].transform.Rotate(new Vector3(0,180,0));
						}
					}
					instantiatedTracks[rnd].GetComponent<MoveFloorScript>().isUsed = true;
			}
			}
	}
}
