using UnityEngine;

public class SingleLineTraffic : MonoBehaviour {
	
	float zpoistion;
	public GameObject[] trafficcarobj;
	public float speed;
	public Line CurrentLine;
	public bool reverse;
	float xposition;
	int range;
	public int duration = 10;

	public int distance = 100;
	bool cangenerate = true;
	
	public enum Line: int { Leftline, Centerline , Rightline, RightMostLine};
	
	// Use this for initialization
	void Start () {
		range = 0;
		// The lane count selects the x table; lane values not listed leave xposition at 0.
		switch(GetComponent<BunnyScript>().noOfLanes)
		{
		case BunnyScript.NoOfLane.twoLane:
			
			xposition = CurrentLine == Line.Leftline?-0.375f:0.375f ;
			break;
		case BunnyScript.NoOfLane.threeLane:
			xposition = CurrentLine == Line.Leftline?-0.75f: CurrentLine == Line.Centerline ?0: 0.75f ;
			
			break;
		case BunnyScript.NoOfLane.FourLane:
			
			xposition = CurrentLine == Line.Leftline?-3.75f: CurrentLine == Line.Centerline ? -0.75f: CurrentLine == Line.Rightline ?0.75f: 3.75f;
			break;
		}
	}
	

	void Update ()
	{
		if (!gamemanager.gamefailed && !gamemanager.gamepaused){
			zpoistion = transform.position.z;
			
			// Spawns when z passes within 3 units of a multiple of duration-range; cangenerate
			// stops repeats inside that band.
			if (zpoistion % (duration-range ) < 3 && cangenerate) {
				cangenerate = false;

				// range grows in steps of 10, with at most one more step per 50 s of play, which
				// shortens the spawn spacing; kept below duration, the spacing stays above 0.
				range = Random.Range(0,Mathf.Min((int)(Time.timeSinceLevelLoad / 50), duration / 10))*10;
				int trafficcarIdx = Random.Range(0 , trafficcarobj.Length);
				Vector3 spawnPoint = new Vector3(xposition,0, BunnyScript.posZ + distance + Random.Range(0,10));
				GameObject obj = Instantiate(trafficcarobj[trafficcarIdx] , spawnPoint, Quaternion.identity);
				if(!obj.name.Contains("B"))
				{
					// Cars whose name lacks "B" are moved one lane (0.74) left, right or not at
					// all, and turned -90, 0 or 90 degrees.
					obj.transform.position = new Vector3(obj.transform.position.x + (Random.Range(0, 3) - 1) * 0.74f, obj.transform.position.y, obj.transform.position.z);
					obj.transform.rotation = Quaternion.AngleAxis(Random.Range(-1, 2) * 90, Vector3.up);
				}
			}
			if (zpoistion % (duration-range) > 3) {
				cangenerate = true;
			}
		}
	}
}
