/*
 * Collects pickups on the player by name: each match destroys the pickup, sets a static flag that
 * other scripts read, plays effects and sound, and schedules a timed Invoke that clears the flag
 * again. Start resets all four flags, and nothing is collected while the game is failed or paused.
 */
using UnityEngine;

public class PowerUpsTrigger : MonoBehaviour {

	public GameObject carrotFx;
	public GameObject shieldFx;
	private AudioClip audioClip;
	private AudioClip powerUpsSound;
	public static bool magnet;
	public static bool coinDoubler;
	public static bool shield;
	public static bool glider;
	public Transform magnetFX;
	public Animation anim;
	public GameObject[] gliderCarrots;

	// Use this for initialization
	void Start () {
		magnet = false;
		coinDoubler = false;
		shield = false;
		glider = false;
		audioClip = Resources.Load("Sound/coin_sound") as AudioClip;
		powerUpsSound = Resources.Load<AudioClip>("Sound/bonus");
		magnetFX.gameObject.SetActive(false);
		shieldFx.SetActive(false);
	}
	
	void OnTriggerEnter ( Collider col  ){
		if (!gamemanager.gamefailed && !gamemanager.gamepaused){
			//Carrot Collected
			if (col.gameObject.name.Contains("Carrot_for_Game")){
				Destroy(col.gameObject);
				Instantiate(carrotFx,new Vector3(transform.position.x,transform.position.y,transform.position.z+2.5f),Quaternion.identity);
				AudioMangaer.sfxManager.PlayOneShot(audioClip);
			}//Power Ups - Collected
			if (col.gameObject.name.Contains("Magnet")){
				Destroy(col.gameObject);
				magnet = true;
				// A second magnet before this fires restarts the 10 s.
				CancelInvoke("offMagnet");
				Invoke("offMagnet",10.0f);
				magnetFX.gameObject.SetActive(true);
				anim.Play("Magnetjump");
				AudioMangaer.sfxManager.PlayOneShot(powerUpsSound);
			}
			//Coin Doubler
			if (col.gameObject.name.Contains("Coin2X")){
				Destroy(col.gameObject);
				coinDoubler = true;
				// The doubler runs for 8 s, then Coin2XOff makes it blink for about 2 s before
				// offCoin2X forces it off.
				Invoke("Coin2XOff", 8.0f);
				AudioMangaer.sfxManager.PlayOneShot(powerUpsSound);
			}
			
			if (col.gameObject.name.Contains("Shield")){
				Destroy(col.gameObject);
				shield = true;
				Invoke("OffShield", 10.0f);
				anim.Play("ShieldRun");
				shieldFx.SetActive(true);
				AudioMangaer.sfxManager.PlayOneShot(powerUpsSound);
			}

			if (col.gameObject.name.Contains("Glider")){
				PlayerPrefs.SetInt("glider", 1);
				Destroy(col.gameObject);
				glider = true;
				// Gravity is off and onGround is false for the 10 s glide; OffGlider restores both
				// and sets the glider pref back to 0.
				transform.GetComponent<Rigidbody>().useGravity = false;
				BunnyScript.onGround = false;
				Invoke("OffGlider", 10.0f);
				anim.Play("GliderStart");
				// A random carrot set appears 25 units ahead of the player, at x 0 and height 4.5.
				Instantiate(gliderCarrots[Random.Range(0, gliderCarrots.Length)], new Vector3(0.0f, 4.5f,transform.position.z+25), Quaternion.identity);
				AudioMangaer.sfxManager.PlayOneShot(powerUpsSound);
			}
			
		}
	}
	
	
	void offMagnet(){
		magnet = false;
		magnetFX.gameObject.SetActive(false);
		anim.Play("Jump_1");
		
	}
	
	void Coin2XOff(){
		// The first toggle comes at 1 s and then one every 0.25 s, so coinDoubler flips to false
		// at 1 s and back to true at 1.25 s, and so on, until offCoin2X at 2 s cancels the repeat
		// and leaves it false.
		InvokeRepeating("BlinkCoin", 1, 0.25f);
		Invoke("offCoin2X",2.0f);
	}
	

	void BlinkCoin(){
		coinDoubler = !coinDoubler;
	}
	
	
	void offCoin2X(){
		coinDoubler = false;
		CancelInvoke ("BlinkCoin");
	}
	
	void OffShield(){
		shield = false;
		shieldFx.SetActive(false);
		anim.Play("Jump_1");
	}
	
	void OffGlider(){
		anim.Play("GliderLand");
		glider = false;
		BunnyScript.onGround = true;
		transform.GetComponent<Rigidbody>().useGravity = true;
		PlayerPrefs.SetInt("glider", 0);
	}

}
