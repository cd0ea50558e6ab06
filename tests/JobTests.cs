using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using Xunit;
using Random = UnityEngine.Random;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each job, through the example's own scenes and commands, then the rules the jobs
/// rest on.
/// </summary>
public class JobTests {

	readonly StringWriter output = new StringWriter();

	public JobTests(){
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Random.InitState(1);
	}

	static GameObject player => GameObject.FindGameObjectWithTag("Player");
	static BunnyScript bunny => player.GetComponent<BunnyScript>();
	static gamemanager manager => player.GetComponent<gamemanager>();
	static string clip => player.GetComponent<Animation>().clipName;
	static int Count(string name) => Host.objects.Count(o => o.name == name);

	static void Load(int lanes = 3){
		Scenes.Register(lanes);
		Host.LoadScene(1);
		Play.Frame();
	}

	/// <summary>The game scene, tapped, run until the runner starts.</summary>
	static void Begin(int lanes = 3){
		Load(lanes);
		Play.Command("tap");
		RunUntil(() => gamemanager.runBunny);
	}

	static void RunUntil(Func<bool> condition, float seconds = 120){
		float end = Time.time + seconds;
		while (!condition()){
			Assert.True(Time.time < end, "timed out");
			Play.Frame();
		}
	}

	static void Swipe(string direction){
		Play.Command(direction);
		Play.Run(0.2f);
	}

	[Fact]
	public void LoadingBarFillsThenTheGameSceneIsBuilt(){
		Scenes.Register(3);
		Host.LoadScene(0);
		float[] bar = new float[5];
		for (int i = 0; i < bar.Length; i++){
			Assert.Null(player);
			Play.Frame();
			bar[i] = Scenes.loadingBar.fillAmount;
		}
		Assert.Equal(new[] { 0, 0.25f, 0.5f, 0.75f, 1 }, bar);
		Play.Frame();
		Assert.NotNull(player);
	}

	[Fact]
	public void TapRunsTheCameraIntroThenTheRunAndNoTapNoStart(){
		Load();
		Play.Run(5);
		Assert.True(gamemanager.startGame);
		Assert.False(gamemanager.runBunny);
		Assert.True(Scenes.cameraAnimator.GetCurrentAnimatorStateInfo(0).IsName("NewState"));
		Assert.Equal(2, player.transform.position.z, 0.01);

		Play.Command("tap");
		float tap = Time.time;
		RunUntil(() => Scenes.cameraAnimator.GetCurrentAnimatorStateInfo(0).IsName("CameraAnim"));
		Assert.False(gamemanager.startGame);
		Assert.Equal("StartGameAnim", GameObject.Find("Menu").GetComponent<Animation>().clipName);
		RunUntil(() => Scenes.cameraAnimator.GetCurrentAnimatorStateInfo(0).IsName("CameraMoveAnim"));
		float move = Time.time;
		RunUntil(() => gamemanager.runBunny);
		Assert.Equal(2.05, Time.time - move, 0.05);
		Play.Run(move + 3.1f - Time.time);
		Assert.Equal(0, PlayerPrefs.GetInt("StartGame"));
		Play.Run(0.2f);
		Assert.Equal(1, PlayerPrefs.GetInt("StartGame"));
		Assert.False(Scenes.cameraAnimator.enabled);
		Assert.Equal("Take 001", GameObject.Find("Truck").GetComponent<Animation>().clipName);
		Play.Run(tap + 4.9f - Time.time);
		Assert.NotNull(GameObject.Find("Truck"));
		Play.Run(0.2f);
		Assert.Null(GameObject.Find("Truck"));
	}

	[Fact]
	public void RunnerRunsTowardLookAtSpeedsUpOncePerTenSecondsAndItsShadowShrinksWithHeight(){
		Begin(2);
		Play.Run(0.1f);
		Assert.InRange(bunny.lookAt.position.z - player.transform.position.z, 0.6f, 0.85f);
		Assert.Equal(0.1, bunny.shadow.localScale.x, 0.001);
		RunUntil(() => BunnyScript.deltaTime >= 2);
		float z = player.transform.position.z;
		RunUntil(() => BunnyScript.deltaTime >= 3);
		float early = player.transform.position.z - z;
		RunUntil(() => BunnyScript.deltaTime >= 12);
		z = player.transform.position.z;
		RunUntil(() => BunnyScript.deltaTime >= 13);
		float later = player.transform.position.z - z;
		Assert.Equal(0.205 * 50, early, 0.05);
		Assert.Equal(0.21 * 50, later, 0.05);

		Swipe("up");
		Assert.True(player.transform.position.y > 0.5f);
		Assert.True(bunny.shadow.localScale.x < 0.1f);
		Assert.Equal(0.0001, bunny.shadow.position.y, 0.00001);
		Assert.Equal(player.transform.position.z, bunny.shadow.position.z, 0.3);
	}
}
