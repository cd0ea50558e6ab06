/*
 * Tracks a run's distance and score and ends the level when the distance reaches maxdistance; the
 * static flags reset in Start are read by other scripts to gate play. Score is the distance from
 * the start position times scoreMult, so 150 units at the default multiplier of 2 gives 300.
 */
using UnityEngine;
using System.Collections;

public class gamemanager : MonoBehaviour {

	public static bool gamepaused;
	public static bool gamefinished;
	public static bool startGame;
	public static bool runBunny;
	public Vector3 startingposition;
	public Vector3 currentposition;
	public float distancedriven;
	public static float score;
	public static float coins;
	int experienceLevel;
	int stage;
	public static bool levelcomplete;
	public static bool gamefailed;
	public static int levelnumber = 1;
	public Animation anim;
	GameObject MainCamera;
	GameObject StartCamera;
	public static int scoreMult;
	public static bool isswipe = true;

	public float maxdistance = 2000.0f;
	// Use this for initialization
	void Start () {

		experienceLevel = PlayerPrefs.GetInt("ExperirnceLevel");
		PlayerPrefs.SetInt("failed",0);
		levelcomplete = gamefailed= false;
		gamefinished = false;
		gamepaused = false;
		startGame = true;
		runBunny = false;
		score = 0;
		startingposition = transform.position;
		// Scaled by the static levelnumber, so level 2 gives 4000 with the default value.
		maxdistance = maxdistance * levelnumber;
		PlayerPrefs.SetInt("StartGame",0);
		scoreMult = PlayerPrefs.GetInt("ScoreMulti");
		if(scoreMult == 0){
			scoreMult = 2;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (gamepaused){
			return;
		}
		if (startGame && Input.GetMouseButtonDown(0)){
			startGame = false;
			AnimationStart();
		}
		currentposition = transform.position;
		distancedriven = Vector3.Distance(startingposition, currentposition);
		
		score = distancedriven * scoreMult;
		if (!levelcomplete && distancedriven >= maxdistance){
			StartCoroutine(missioncomplete());
		}
	}
	
	IEnumerator missioncomplete(){
		// Set before the wait so that Update, which checks it, starts this coroutine only once;
		// after 5 s gamepaused makes Update return early.
		levelcomplete = true;
		updatescore();
		gamefinished = true;
		yield return new WaitForSeconds(5);
		gamepaused = true;
	}

	public static void updatescore(){
			// The stored high score is an int, so a larger score is truncated before saving, and
			// the higher of the two is posted when online.
			float previousScore = PlayerPrefs.GetInt("highscore");
			if(previousScore<score){
			PlayerPrefs.SetInt("highscore",(int)score);
			previousScore = (int)score;
			}
			if(Canvas.isConnectedToInternet)
		Canvas.postScore((int)previousScore);//post score online
	}
	
	void OnGUI(){
	}
	
	
	void AnimationStart(){
		anim.Play("StartGameAnim");
	}

}
