/*
 * Plays the intro camera animation. Start puts the Animator at "anim" 0 with a 25 degree field of
 * view. Update sets "anim" to 1 in "NewState" (unless gamemanager.startGame is true) and in
 * "CameraAnim". In "CameraMoveAnim", delayed calls set gamemanager.runBunny, then store StartGame
 * in PlayerPrefs and stop the Animator.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
public class CameraStartAnim : MonoBehaviour {
	Animator anim;
	bool oneTime;
	public Camera MainCamera;
	void Start()
    {
		oneTime = false;
        anim = GetComponent<Animator>();
        anim.SetInteger("anim", 0);
        GetComponent<Camera>().fieldOfView = 25;
    }
    void Update()
    {
		if (!gamemanager.startGame) {
			if (anim.GetCurrentAnimatorStateInfo (0).IsName ("NewState") && oneTime == false) {
				anim.SetInteger ("anim", 1);
				oneTime = true;
			}
		}
		if (anim.GetCurrentAnimatorStateInfo (0).IsName ("CameraAnim")) {
			anim.SetInteger ("anim", 1);
		}
		if (anim.GetCurrentAnimatorStateInfo (0).IsName ("CameraMoveAnim") && gamemanager.runBunny == false) {
			// Both calls are queued again on each frame in this state until RunBunny sets runBunny
			// true after 2.05 seconds.
			Invoke ("ActiveCamera", 3.2f);
			Invoke ("RunBunny", 2.05f);
		}

    }
	void RunBunny(){
		gamemanager.runBunny = true;
	}
	void ActiveCamera()
	{
		PlayerPrefs.SetInt("StartGame", 1);
		anim.enabled = false;
	}
}
