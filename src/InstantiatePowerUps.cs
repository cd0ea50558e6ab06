/*
 * Spawns power-up pickups ahead of the player using timers compared against BunnyScript.deltaTime.
 * Each UpdatePowerUps call, skipped while the game is failed or paused, places at most one pickup.
 * It checks magnet, coin doubler, shield and glider in that order, then moves that type's next-due
 * time forward by its duration. Magnet and shield block each other for ten seconds through flags
 * that Invoke clears later.
 */
using UnityEngine;
using System.Collections;

public class InstantiatePowerUps : MonoBehaviour {
	public int magnetDutation;
	public int coin2XDutation;
	public int gliderDutation;
	public int shieldDutation;
	public int truckDuration;
	public int bonusTimeDuration;

	public Transform magnet;
	public Transform coin2X;
	public Transform glider;
	public Transform shield;
	public Transform[] truckPower;
	public Transform bonusTime;
	private bool stopMagnet,stopShield;
	private int noOfLanes;
	public static float magnetTime,gliderTime,shieldTime,coins2XTime,truckTime,bonusTimeTime;
	private static int shieldTimeOff,magnetTimeOff;

	/// <summary>
	/// Magnet is due at once, while glider, coin doubler and shield first become due 10, 20 and 30
	/// units later. The static counters are reset here because static fields outlive the instance.
	/// </summary>
	void Start(){

		magnetTime = BunnyScript.deltaTime;
		gliderTime= BunnyScript.deltaTime + 10;
		shieldTime = BunnyScript.deltaTime + 30;
		coins2XTime = BunnyScript.deltaTime + 20;
		truckTime = BunnyScript.deltaTime + truckDuration;
		bonusTimeTime = BunnyScript.deltaTime + bonusTimeDuration;

		StartCoroutine(waitTwoSce());
		stopShield = stopMagnet = false;
		shieldTimeOff = magnetTimeOff = 0;
	}

	public void UpdatePowerUps(float distance){

		if(!gamemanager.gamefailed && !gamemanager.gamepaused){

		// Because the counters must be equal, a second magnet cannot spawn until a shield has
		// spawned after the first.
		if(magnetTime<BunnyScript.deltaTime && !stopMagnet && magnetTimeOff == shieldTimeOff){

			// Integer Random.Range excludes its upper bound, so it returns 0 or 1 and x is -0.75
			// or 0.75.
			float x = Random.Range (0, 2) * 1.5f - 0.75f;
			Vector3 magnetPos = new Vector3(x,0.5f,distance);
			magnetTime = BunnyScript.deltaTime + magnetDutation;
			Instantiate(magnet, magnetPos, Quaternion.Euler(270f, 0, 0));
			stopShield =true;
			Invoke("StopShieldReset",10);
			magnetTimeOff++;
		}

		else if(coins2XTime<BunnyScript.deltaTime){

			float x = Random.Range (0, 2) * 1.5f - 0.75f;
			Vector3 coin2XPos = new Vector3(x,0.5f,distance);
			coins2XTime = BunnyScript.deltaTime + coin2XDutation;
			Instantiate(coin2X, coin2XPos, Quaternion.identity);
		}

		else if(shieldTime<BunnyScript.deltaTime && !stopShield){

			float x = Random.Range (0, 2) * 1.5f - 0.75f;
			Vector3 shieldPos = new Vector3(x,0.5f,distance);
			shieldTime = BunnyScript.deltaTime + shieldDutation;
			Instantiate(shield, shieldPos, Quaternion.identity);
			stopMagnet = true;
			Invoke("StopMagnetReset",10);
			shieldTimeOff++;
		}

		else if(gliderTime<BunnyScript.deltaTime){

			float x = Random.Range (0, 2) * 1.5f - 0.75f;
			Vector3 gliderPos = new Vector3(x,0.5f,distance);
			gliderTime = BunnyScript.deltaTime + gliderDutation;
			Instantiate(glider, gliderPos, Quaternion.identity);
		}
		}
	}

	IEnumerator waitTwoSce(){
		// noOfLanes is read from the BunnyScript on this object half a second after start, not in
		// Start itself.
		yield return new WaitForSeconds(0.5f);
		noOfLanes = (int)transform.GetComponent<BunnyScript> ().noOfLanes;
		StopCoroutine (waitTwoSce ());
	}

	private void StopMagnetReset(){
		stopMagnet = false;
	}

	private void StopShieldReset(){
		stopShield = false;
	}
}
