using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part at play time: turns commands into touches and button presses, steps frames of
/// 1/60 s, and prints what happens.
/// </summary>
public static class Play {

	static int lastSecond = -1;
	static float bar = -1;
	static string cameraState, board;
	static bool failed, complete, panelShown;
	static List<GameObject> powerUps = new List<GameObject>();

	/// <summary>
	/// One frame of 1/60 s of game time, then a print of whatever changed in it.
	/// </summary>
	public static void Frame(){
		Host.Step(1 / 60f);
		Report();
	}

	public static void Run(float seconds){
		float end = Time.time + seconds;
		// The 0.001 absorbs float drift in Time.time, so Run(1) takes 60 frames rather than a
		// 61st.
		while (Time.time < end - 0.001f){
			Frame();
		}
	}

	/// <summary>tap, up, down, left, right, offline, online, leaderboard or close.</summary>
	public static void Command(string command){
		switch (command){
		case "tap": Swipe(0, 0); break;
		case "up": Swipe(0, 200); break;
		case "down": Swipe(0, -200); break;
		case "left": Swipe(-200, 0); break;
		case "right": Swipe(200, 0); break;
		case "offline": Host.SetOnline(false); break;
		case "online": Host.SetOnline(true); break;
		case "leaderboard": Canvas.ShowLeaderBeardBtn(); break;
		case "close": Scenes.panel.DeActivateAnim(); break;
		default: Console.WriteLine("unknown command: " + command); break;
		}
	}

	/// <summary>A press, one frame, and a release that the next frame sees.</summary>
	static void Swipe(float dx, float dy){
		// A tap presses and releases at the same point; the other moves release 200 screen units
		// away from one fixed start.
		Vector3 from = new Vector3(400, 300, 0);
		Host.Press(from);
		Frame();
		Host.Release(from + new Vector3(dx, dy, 0));
	}

	static void Report(){
		if (Scenes.loadingBar != null && Scenes.loadingBar.fillAmount != bar){
			bar = Scenes.loadingBar.fillAmount;
			Console.WriteLine("loading: " + (int)(bar * 100) + "%");
		}
		// Until the game scene exists, only the loading bar is reported.
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if (player == null){
			return;
		}
		// Null when the camera is in none of the three states that Scenes adds.
		string state = new[] { "NewState", "CameraAnim", "CameraMoveAnim" }.FirstOrDefault(s => Scenes.cameraAnimator.GetCurrentAnimatorStateInfo(0).IsName(s));
		if (state != cameraState){
			cameraState = state;
			Console.WriteLine("camera: " + state);
		}
		if (Scenes.leaderboardText.text != board){
			board = Scenes.leaderboardText.text;
			Console.WriteLine("leaderboard: " + board.Trim().Replace("\n\n", "; "));
		}
		// Only the trigger prefabs get a RotateScript, so these are the power-ups; Except leaves
		// the ones that are new since the last frame.
		List<GameObject> spinning = Host.objects.Where(o => o.GetComponent<RotateScript>() != null).ToList();
		foreach (GameObject powerUp in spinning.Except(powerUps)){
			Console.WriteLine("power-up: " + powerUp.name + " x=" + powerUp.transform.position.x.ToString("F2") + " z=" + powerUp.transform.position.z.ToString("F1"));
		}
		powerUps = spinning;
		// Changed comes before the && so that it runs, and updates the stored flag, on every
		// frame.
		if (Changed(ref panelShown, Scenes.panel.gameObject.activeSelf) && !panelShown){
			Console.WriteLine("results panel: closed");
		}
		if (Changed(ref failed, gamemanager.gamefailed) && failed){
			Console.WriteLine("game over: hit " + BunnyScript.lastObj.name);
		}
		if (Changed(ref complete, gamemanager.levelcomplete) && complete){
			Console.WriteLine("level complete: high score " + PlayerPrefs.GetInt("highscore"));
		}
		// One status line per whole second of game time.
		if ((int)Time.time != lastSecond){
			lastSecond = (int)Time.time;
			Transform runner = player.transform;
			string power = string.Join(",", new[] { PowerUpsTrigger.magnet ? "magnet" : null, PowerUpsTrigger.coinDoubler ? "2X" : null,
				PowerUpsTrigger.shield ? "shield" : null, PowerUpsTrigger.glider ? "glider" : null }.Where(p => p != null));
			// The nearest object ahead whose name holds Hurdle, which also takes in HurdleCar and
			// HurdleBus.
			GameObject hurdle = Host.objects.Where(o => o.name.Contains("Hurdle") && o.GetComponent<BoxCollider>() != null && o.transform.position.z > runner.position.z)
				.OrderBy(o => o.transform.position.z).FirstOrDefault();
			Console.WriteLine(string.Format("t={0} z={1:F1} x={2:F2} y={3:F2} heading={4:F0} clip={5} carrots={6} score={7:F0} power={8} hurdle={9}",
				lastSecond, runner.position.z, runner.position.x, runner.position.y, player.GetComponent<BunnyScript>().lookAt.rotation.eulerAngles.y,
				player.GetComponent<Animation>().clipName, BunnyScript.carrotCount, gamemanager.score, power == "" ? "-" : power,
				hurdle == null ? "-" : hurdle.name + " x=" + hurdle.transform.position.x.ToString("F2") + " in " + (hurdle.transform.position.z - runner.position.z).ToString("F1")));
		}
	}

	static bool Changed(ref bool seen, bool now){
		bool changed = seen != now;
		seen = now;
		return changed;
	}
}
