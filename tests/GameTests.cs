/*
 * Exercises the game end to end. Each test registers scenes, loads one through Host and drives
 * frames, timed runs and named commands through Play. It then asserts on the static flags and
 * counters of the game scripts, on the objects in Host.objects and on text written to the console.
 * The constructor resets the state that outlives a test: console output, stored prefs, online
 * status, the random seed and a static flag. The helpers build on each other, so Begin always
 * loads, taps and waits until the runner is going. Parallel runs are switched off because every
 * test shares these statics.
 */
using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the game does, through the example's own scenes and commands, then the
/// rules those rest on.
/// </summary>
public class GameTests {

	/// <summary>
	/// Gathers all console output of one test, so sound lines and messages can be counted from it;
	/// xUnit builds a new instance, and so a new writer, for each test.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests(){
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		// Undoes an offline command given by an earlier test.
		Host.SetOnline(true);
		// A fixed seed gives the same random choices each time a test runs.
		Random.InitState(1);
		// Each test is a new start of the game, whose statics begin unset.
		Canvas.oneTime = false;
	}

	/// <summary>
	/// Looked up on every use, so after a new load it finds the new scene's player, and it is null
	/// before the game scene exists.
	/// </summary>
	static GameObject player => GameObject.FindGameObjectWithTag("Player");
	static BunnyScript bunny => player.GetComponent<BunnyScript>();
	static gamemanager manager => player.GetComponent<gamemanager>();
	static string clip => player.GetComponent<Animation>().clipName;
	/// <summary>
	/// Matches the exact name, so clones must be counted with their "(Clone)" suffix.
	/// </summary>
	static int Count(string name) => Host.objects.Count(o => o.name == name);

	/// <summary>
	/// Registers scenes for the given lane count, loads build index 1 and runs one frame before the
	/// test looks at the scene.
	/// </summary>
	static void Load(int lanes = 3){
		Scenes.Register(lanes);
		Host.LoadScene(1);
		Play.Frame();
	}

	/// <summary>The game scene, tapped, run until the runner starts.</summary>
	static void Begin(int lanes = 3){
		Load(lanes);
		Play.Command("tap");
		// Waits on the same static flag that the game scripts read.
		RunUntil(() => gamemanager.runBunny);
	}

	static void RunUntil(Func<bool> condition){
		// The limit is 120 s of game time, so a condition that never comes true fails with "timed
		// out" instead of hanging; a condition already true returns without running a frame.
		float end = Time.time + 120;
		while (!condition()){
			Assert.True(Time.time < end, "timed out");
			Play.Frame();
		}
	}

	/// <summary>
	/// The 0.2 s after each swipe lets the game read it and begin the move before the test checks.
	/// </summary>
	static void Swipe(string direction){
		Play.Command(direction);
		Play.Run(0.2f);
	}

	[Fact]
	public void LoadingBarFillsThenTheGameSceneIsBuilt(){
		Scenes.Register(3);
		Host.LoadScene(0);
		float[] bar = new float[5];
		// The bar is sampled after each of five frames: 0, 0.25, 0.5, 0.75, 1. The player is still
		// absent before each of those frames and only exists after the sixth.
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
		// Five seconds without a tap leave the game in its start state: startGame set, no run,
		// camera in NewState and the runner at z 2.
		Play.Run(5);
		Assert.True(gamemanager.startGame);
		Assert.False(gamemanager.runBunny);
		Assert.True(Scenes.cameraAnimator.GetCurrentAnimatorStateInfo(0).IsName("NewState"));
		Assert.Equal(2, player.transform.position.z, 0.01);

		Play.Command("tap");
		// The tap time is kept for the truck's removal window at the end.
		float tap = Time.time;
		RunUntil(() => Scenes.cameraAnimator.GetCurrentAnimatorStateInfo(0).IsName("CameraAnim"));
		Assert.False(gamemanager.startGame);
		Assert.Equal("StartGameAnim", GameObject.Find("Menu").GetComponent<Animation>().clipName);
		RunUntil(() => Scenes.cameraAnimator.GetCurrentAnimatorStateInfo(0).IsName("CameraMoveAnim"));
		float move = Time.time;
		RunUntil(() => gamemanager.runBunny);
		// The run starts about 2.05 s after the camera enters its move state.
		Assert.Equal(2.05, Time.time - move, 0.05);
		// At 3.1 s after the move began, StartGame is still 0; it becomes 1 within the next 0.2 s.
		Play.Run(move + 3.1f - Time.time);
		Assert.Equal(0, PlayerPrefs.GetInt("StartGame"));
		Play.Run(0.2f);
		Assert.Equal(1, PlayerPrefs.GetInt("StartGame"));
		Assert.False(Scenes.cameraAnimator.enabled);
		Assert.Equal("Take 001", GameObject.Find("Truck").GetComponent<Animation>().clipName);
		// The truck is gone between 4.9 and 5.1 s after the tap.
		Play.Run(tap + 4.9f - Time.time);
		Assert.NotNull(GameObject.Find("Truck"));
		Play.Run(0.2f);
		Assert.Null(GameObject.Find("Truck"));
	}

	[Fact]
	public void RunnerRunsTowardLookAtSpeedsUpOncePerTenSecondsAndItsShadowShrinksWithHeight(){
		Begin(2);
		Play.Run(0.1f);
		// The look-at point leads the runner by 0.6 to 0.85, and the shadow starts at scale 0.1.
		Assert.InRange(bunny.lookAt.position.z - player.transform.position.z, 0.6f, 0.85f);
		Assert.Equal(0.1, bunny.shadow.localScale.x, 0.001);
		// BunnyScript.deltaTime serves as run time here. The distance covered over seconds 2 to 3
		// and 12 to 13 is compared against 0.205 × 50 ≈ 10.25 and 0.21 × 50 = 10.5, with 50 being
		// the fixed steps of 0.02 s in one second.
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

		// Mid-jump the shadow shrinks below 0.1, stays at y 0.0001 and keeps within 0.3 of the
		// runner's z.
		Swipe("up");
		Assert.True(player.transform.position.y > 0.5f);
		Assert.True(bunny.shadow.localScale.x < 0.1f);
		Assert.Equal(0.0001, bunny.shadow.position.y, 0.00001);
		Assert.Equal(player.transform.position.z, bunny.shadow.position.z, 0.3);
	}

	[Fact]
	public void UpJumpsAndDownSlidesWithTheClipThatThePowerUpPicks(){
		Begin(2);
		// Six jumps, all timed alike, so both random jump clips are expected to appear.
		string[] jumps = new string[6];
		for (int i = 0; i < jumps.Length; i++){
			// Frames of 1/60 s hold five fixed steps of 0.02 s in six: the swipe is timed to be
			// read in the frame without one, so by Update rather than FixedUpdate.
			float steps;
			do {
				steps = BunnyScript.deltaTime;
				Play.Frame();
			} while (BunnyScript.deltaTime != steps);
			// Three more frames put each swipe at the same point in the six-frame cycle.
			Play.Run(3 / 60f);
			Swipe("up");
			jumps[i] = clip;
			Assert.True(player.transform.position.y > 0.5f);
			// Landing first keeps the next jump from being refused in the air.
			RunUntil(() => BunnyScript.onGround);
		}
		Assert.Contains("Jump_1", jumps);
		Assert.Contains("Jump_2", jumps);
		Assert.Equal(0, player.transform.position.y, 0.01);

		Swipe("down");
		Assert.Contains(clip, new[] { "Roll_1", "Roll_2" });
		// The flags are set directly. The magnet turns a slide into MagnetSlide, and the shield
		// turns a jump into ShieldJump.
		PowerUpsTrigger.magnet = true;
		Swipe("down");
		Assert.Equal("MagnetSlide", clip);
		PowerUpsTrigger.magnet = false;
		PowerUpsTrigger.shield = true;
		Swipe("up");
		Assert.Equal("ShieldJump", clip);
	}

	[Fact]
	public void JumpIsRefusedInTheAir(){
		Begin(2);
		Swipe("up");
		RunUntil(() => player.GetComponent<Rigidbody>().velocity.y <= 0);
		// The top of one normal jump, for comparison.
		float apex = player.transform.position.y;
		RunUntil(() => BunnyScript.onGround);
		// The second swipe comes in the air; had it been taken, the top would be higher, so an
		// equal apex within 0.05 shows it was refused.
		Swipe("up");
		Swipe("up");
		RunUntil(() => player.GetComponent<Rigidbody>().velocity.y <= 0);
		Assert.Equal(apex, player.transform.position.y, 0.05);
	}

	[Theory]
	[InlineData(2, "left left right right", new[] { -0.375f, -0.375f, 0.375f, 0.375f })]
	[InlineData(3, "left left right right right", new[] { -0.75f, -0.75f, 0, 0.75f, 0.75f })]
	[InlineData(4, "right right left left left left right", new[] { 0.375f, 0.75f, 0.375f, -0.375f, -0.75f, -0.375f, 0.375f })]
	public void LaneChangesFollowTheLaneTablesAtTheirEdges(int lanes, string swipes, float[] lanesX){
		Begin(lanes);
		string[] directions = swipes.Split(' ');
		for (int i = 0; i < directions.Length; i++){
			Swipe(directions[i]);
			// A swipe past the outer lane leaves the target where it is. For example, with 3 lanes
			// at -0.75, another left still gives -0.75. The side clip plays even then.
			Assert.Equal(lanesX[i], bunny.lookAt.position.x);
			Assert.Contains(directions[i] == "left" ? "Left" : "Right", clip);
		}
		Play.Run(0.3f);
		// The runner's own x catches up with the last target within 0.3 s.
		Assert.Equal(lanesX.Last(), player.transform.position.x, 0.02);
	}

	[Fact]
	public void SidewaysSwipeInsideADirectionChangerTurnsOnceAndLeavingDisarmsIt(){
		Begin();
		RunUntil(() => BunnyScript.directionChange);
		// Inside the changer, a left swipe turns the look-at to 270 degrees without moving lanes.
		// The following right swipe only changes lane, from x 0 to 0.75, and does not turn again.
		Swipe("left");
		Assert.Equal(270, bunny.lookAt.rotation.eulerAngles.y, 0.01);
		Assert.Equal(0, bunny.lookAt.position.x);
		Swipe("right");
		Assert.Equal(270, bunny.lookAt.rotation.eulerAngles.y, 0.01);
		Assert.Equal(0.75f, bunny.lookAt.position.x);

		// In a fresh run, once the runner is out of the changer, a right swipe is a plain lane
		// change with no turn.
		Begin();
		RunUntil(() => BunnyScript.directionChange);
		RunUntil(() => !BunnyScript.directionChange);
		Swipe("right");
		Assert.Equal(0, bunny.lookAt.rotation.eulerAngles.y, 0.01);
		Assert.Equal(0.75f, bunny.lookAt.position.x);
	}

	[Fact]
	public void CarrotsCountOneOrTwoUnderCoin2XWithSoundAndFx(){
		Begin(2);
		int carrots = Count("Carrot_for_Game");
		// By z 35, three carrots are taken. Each leaves the scene and adds one CarrotFx clone and
		// one coin_sound line.
		RunUntil(() => player.transform.position.z > 35);
		Assert.Equal(3, BunnyScript.carrotCount);
		Assert.Equal(carrots - 3, Count("Carrot_for_Game"));
		Assert.Equal(3, Count("CarrotFx(Clone)"));
		Assert.Equal(3, output.ToString().Split('\n').Count(line => line == "sound: coin_sound"));
		PowerUpsTrigger.coinDoubler = true;
		// Under Coin2X each carrot counts two, so the six added by z 135 are three carrots.
		RunUntil(() => player.transform.position.z > 135);
		Assert.Equal(9, BunnyScript.carrotCount);
	}

	[Fact]
	public void HurdleEndsTheRunAndUnderTheShieldOnlyTheNextOneDoes(){
		Begin();
		Swipe("right");
		RunUntil(() => gamemanager.gamefailed);
		Assert.StartsWith("Hurdle", BunnyScript.lastObj.name);
		Assert.Equal("Death_1", clip);
		Assert.Equal(1, Count("DeathFx(Clone)"));
		Assert.Contains("sound: Die_Sound", output.ToString());
		// After the failure the runner's z no longer changes.
		float z = player.transform.position.z;
		Play.Run(1);
		Assert.Equal(z, player.transform.position.z);

		Begin();
		PowerUpsTrigger.shield = true;
		// The clone at z 70 is the hurdle the shield should absorb.
		GameObject first = Host.objects.First(o => o.name.EndsWith("(Clone)") && o.transform.position.z == 70);
		Swipe("right");
		RunUntil(() => !PowerUpsTrigger.shield);
		// One more frame lets the destroyed hurdle leave Host.objects at the end of the frame.
		Play.Frame();
		Assert.False(gamemanager.gamefailed);
		Assert.DoesNotContain(first, Host.objects);
		Assert.Equal(1, Count("ShieldBurstFx(Clone)"));
		// Back across two lanes, the next hurdle ends the run, since no shield is left.
		Swipe("left");
		Swipe("left");
		RunUntil(() => gamemanager.gamefailed);
		Assert.StartsWith("Hurdle", BunnyScript.lastObj.name);
	}

	/// <summary>
	/// Places a copy of a power-up 3 ahead in the centre at height 0.5, then runs until picking it
	/// up removes it.
	/// </summary>
	static void Ahead(Transform prefab){
		Transform powerUp = Object.Instantiate(prefab, new Vector3(0, 0.5f, player.transform.position.z + 3), Quaternion.identity);
		RunUntil(() => !Host.objects.Contains(powerUp.gameObject));
	}

	[Fact]
	public void PowerUpsSwitchOnAndOffAtTheirTimes(){
		Begin(2);
		InstantiatePowerUps spawner = player.GetComponent<InstantiatePowerUps>();
		GameObject shadow = bunny.shadow.gameObject;
		Ahead(spawner.magnet);
		Play.Frame();
		Assert.True(PowerUpsTrigger.magnet);
		Assert.True(player.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(shadow.GetComponent<MeshRenderer>().enabled);
		Assert.True(shadow.transform.GetChild(0).gameObject.activeSelf);
		// The magnet is still on at 9.8 s and off by 10.1 s, with its child effect off and the
		// shadow renderer back on.
		Play.Run(9.8f);
		Assert.True(PowerUpsTrigger.magnet);
		Play.Run(0.3f);
		Assert.False(PowerUpsTrigger.magnet);
		Assert.False(player.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(shadow.GetComponent<MeshRenderer>().enabled);

		Ahead(spawner.coin2X);
		// Coin2X blinks in its last second: within 60 frames after 8.9 s it reads off at least
		// once, and it is fully off by about 10.1 s.
		Play.Run(8.9f);
		Assert.True(PowerUpsTrigger.coinDoubler);
		bool blinked = false;
		for (int i = 0; i < 60; i++){
			Play.Frame();
			blinked |= !PowerUpsTrigger.coinDoubler;
		}
		Assert.True(blinked);
		Play.Run(0.2f);
		Assert.False(PowerUpsTrigger.coinDoubler);

		Ahead(spawner.shield);
		Assert.True(PowerUpsTrigger.shield);
		Assert.True(player.GetComponent<PowerUpsTrigger>().shieldFx.activeSelf);
		Play.Run(10.1f);
		Assert.False(PowerUpsTrigger.shield);
		Assert.False(player.GetComponent<PowerUpsTrigger>().shieldFx.activeSelf);

		// The glider turns gravity off and spawns one carrot row. Four seconds later the runner is
		// at height 4 to 5 and has gained five or more carrots. By 10.1 s gravity is back and the
		// runner lands at exactly y 0.
		Ahead(spawner.glider);
		int carrots = BunnyScript.carrotCount;
		Assert.True(PowerUpsTrigger.glider);
		Assert.False(player.GetComponent<Rigidbody>().useGravity);
		Assert.Equal(1, Count("CarrotRow(Clone)"));
		Play.Run(4);
		Assert.InRange(player.transform.position.y, 4, 5);
		Assert.Equal("GliderRun", clip);
		Assert.True(BunnyScript.carrotCount >= carrots + 5);
		Play.Run(6.1f);
		Assert.False(PowerUpsTrigger.glider);
		Assert.True(player.GetComponent<Rigidbody>().useGravity);
		RunUntil(() => player.transform.position.y == 0);
	}

	[Fact]
	public void RecycledFloorsSpawnAPowerUpAtTheirPoint(){
		Begin(2);
		// Passing z 100 recycles a floor. The frame after, exactly one magnet stands at z 440 in a
		// side lane.
		RunUntil(() => player.transform.position.z >= 100);
		Play.Frame();
		Transform magnet = Host.objects.Single(o => o.name == "Magnet(Clone)").transform;
		Assert.Equal(440, magnet.position.z);
		Assert.Contains(magnet.position.x, new[] { -0.75f, 0.75f });
	}

	[Fact]
	public void PowerUpsSpawnInTheirOrderAndSpacing(){
		Load();
		InstantiatePowerUps spawner = player.GetComponent<InstantiatePowerUps>();
		string[] spawned = new string[7];
		// Sets the run time, calls the spawner at z 50 directly and reports the newest object's
		// name, or "-" when nothing was added.
		string Spawn(float time){
			BunnyScript.deltaTime = time;
			int before = Host.objects.Count;
			spawner.UpdatePowerUps(50);
			return Host.objects.Count > before ? Host.objects.Last().name : "-";
		}
		// Expected order: at time 1 a magnet, then nothing on a repeat call. At time 100 come
		// Coin2X and then Glider, then nothing. After 10.1 s of play comes Shield, and after
		// another 10.1 s a Magnet again.
		spawned[0] = Spawn(1);
		spawned[1] = Spawn(1);
		spawned[2] = Spawn(100);
		spawned[3] = Spawn(100);
		spawned[4] = Spawn(100);
		Play.Run(10.1f);
		spawned[5] = Spawn(100);
		Play.Run(10.1f);
		spawned[6] = Spawn(100);
		Assert.Equal(new[] { "Magnet(Clone)", "-", "Coin2X(Clone)", "Glider(Clone)", "-", "Shield(Clone)", "Magnet(Clone)" }, spawned);
		Transform magnet = Host.objects.Last().transform;
		Assert.Equal(new[] { 50f, 0.5f, 0.75f }, new[] { magnet.position.z, magnet.position.y, Mathf.Abs(magnet.position.x) });
		// Once the run has failed, nothing spawns even at a later time.
		gamemanager.gamefailed = true;
		Assert.Equal("-", Spawn(200));
	}

	[Fact]
	public void PassedFloorMovesFourHundredAheadWithAFreshHurdleEachTime(){
		Begin(2);
		MoveFloorScript floor = GameObject.Find("FloorManager").GetComponent<FloorManager>().floors[0];
		Transform placer = floor.hurdlePlacer[0].transform;
		GameObject hurdle = placer.GetChild(0).gameObject;
		// The floor moves to z 400 when the runner is just past z 100 and is then marked as used.
		RunUntil(() => floor.transform.position.z == 400);
		Assert.InRange(player.transform.position.z, 100, 101);
		Assert.True(floor.isUsed);
		// The frame after, its placer holds one new hurdle at z 470 in place of the old one.
		Play.Frame();
		Assert.Equal(1, placer.childCount);
		Assert.NotSame(hurdle, placer.GetChild(0).gameObject);
		Assert.Equal(470, placer.GetChild(0).position.z);
		// The same happens again, reaching 800 when the runner nears z 500.
		RunUntil(() => floor.transform.position.z == 800);
		Assert.InRange(player.transform.position.z, 500, 501);
	}

	[Fact]
	public void EnteringAPlanePiecePlacesAFreePieceAfterIt(){
		Load();
		// One bare prefab holding only MoveFloorScript fills all four track slots.
		GameObject piece = Host.Prefab(new GameObject("PlaneStraight"));
		piece.AddComponent<MoveFloorScript>();
		player.AddComponent<InstnatiatePath>().tracks = new[] { piece, piece, piece, piece };
		Play.Frame();
		// A trigger named like a plane piece, placed at the runner, is entered on the next physics
		// step.
		GameObject entered = new GameObject("PlaneStraight");
		entered.transform.position = player.transform.position;
		entered.AddComponent<BoxCollider>().isTrigger = true;
		Play.Run(0.1f);
		GameObject[] used = Host.objects.Where(o => o.name == "PlaneStraight(Clone)" && o.GetComponent<MoveFloorScript>().isUsed).ToArray();
		Assert.Single(used);
		// Exactly one clone is marked used, placed at z 102.
		Assert.Equal(102, used[0].transform.position.z);
	}

	[Fact]
	public void TrafficCarsAppearAheadInTheLanesX(){
		Begin(2);
		int cars = Host.objects.Count(o => o.name.StartsWith("Hurdle") && o.name.Contains("(Clone)") && o.transform.position.x < 0);
		while (player.transform.position.z < 350){
			Play.Frame();
			// Every car appearing beyond those already counted must stand 100 to 110 ahead of the
			// runner. A bus is only at -0.375; a car is at one of three x values.
			foreach (GameObject car in Host.objects.Where(o => o.name.StartsWith("HurdleBus") || o.name.StartsWith("HurdleCar")).Skip(cars).ToList()){
				cars++;
				Assert.InRange(car.transform.position.z - BunnyScript.posZ, 100, 110);
				float[] x = car.name.Contains("B") ? new[] { -0.375f } : new[] { -1.115f, -0.375f, 0.365f };
				Assert.Contains(x, lane => Math.Abs(lane - car.transform.position.x) < 0.001f);
			}
		}
		// Four or five cars appear by z 350.
		Assert.InRange(cars, 4, 5);

		// With the script's own spacing of 10, cars go on appearing after 100 s, when a spawn may
		// shorten that spacing.
		int Cars() => Host.objects.Count(o => o.name.StartsWith("HurdleCar") || o.name.StartsWith("HurdleBus"));
		Begin(2);
		player.GetComponent<SingleLineTraffic>().duration = 10;
		// A far max distance keeps the level from completing during the 110 s wait.
		manager.maxdistance = 100000;
		RunUntil(() => Time.timeSinceLevelLoad > 110);
		cars = Cars();
		Play.Run(10);
		Assert.True(Cars() > cars);
	}

	[Fact]
	public void ScoreIsDistanceTimesTheMultiplierAndTheLevelCompletesAtMaxDistance(){
		Begin(2);
		Play.Run(1);
		// With no stored multiplier, the score is the distance times 2.
		Assert.Equal(manager.distancedriven * 2, gamemanager.score, 0.001);

		PlayerPrefs.SetInt("ScoreMulti", 1000);
		Begin(2);
		manager.maxdistance = 50;
		RunUntil(() => gamemanager.levelcomplete);
		Assert.Equal(manager.distancedriven * 1000, gamemanager.score, 0.001);
		// Completion stops between 50 and 51. The score, cut to an int, becomes the highscore, and
		// that same value is posted to the leaderboard.
		Assert.InRange(manager.distancedriven, 50, 51);
		Assert.Equal((int)gamemanager.score, PlayerPrefs.GetInt("highscore"));
		long posted = 0;
		PlayGamesPlatform.Instance.LoadScores("YOUR_LEADERBOARD_ID", LeaderboardStart.TopScores, 1, LeaderboardCollection.Public, LeaderboardTimeSpan.AllTime,
			data => posted = data.Scores[0].value);
		Assert.Equal(PlayerPrefs.GetInt("highscore"), posted);
		// The game pauses between 4.9 and 5.1 s after completion.
		Play.Run(4.9f);
		Assert.False(gamemanager.gamepaused);
		Play.Run(0.2f);
		Assert.True(gamemanager.gamepaused);
	}

	[Fact]
	public void LeaderboardListsThePostedScoreOrItsMessageOfflineOrSwitchedOff(){
		Begin(2);
		manager.maxdistance = 20;
		RunUntil(() => gamemanager.levelcomplete);
		Play.Command("leaderboard");
		Play.Frame();
		// The board shows one line, score by player, then blank lines, with a score at least the
		// stored highscore.
		Assert.Matches(@"^\d+ by Player\n\n$", Scenes.leaderboardText.text);
		Assert.True(long.Parse(Scenes.leaderboardText.text.Split(' ')[0]) >= PlayerPrefs.GetInt("highscore"));

		Play.Command("offline");
		Load();
		Play.Command("leaderboard");
		Play.Frame();
		Assert.Equal("Please Check Your Internet Connection", Scenes.leaderboardText.text);

		Play.Command("online");
		Load();
		// With GPGS at 0, the next frame shows the settings message without any command being
		// given.
		PlayerPrefs.SetInt("GPGS", 0);
		Play.Frame();
		Assert.Equal("Please Enable Leaderboard Option From Setting Panel", Scenes.leaderboardText.text);
	}

	[Fact]
	public void MeshesCombineTheSceneryMovesThePanelClosesAndPowerUpsSpin(){
		// MeshCombine.count is static and carries over between tests, so only this load's increase
		// of 6 is checked.
		int combined = MeshCombine.count;
		Load();
		Assert.Equal(combined + 6, MeshCombine.count);
		Transform scenery = GameObject.Find("Scenery").transform;
		// The scenery stands at z 100 with no moveToScript, its first child has a combined mesh of
		// 12 vertices, and that child's own child is off.
		Assert.Equal(100, scenery.position.z);
		Assert.Null(scenery.GetComponent<moveToScript>());
		Assert.Equal(12, scenery.GetChild(0).GetComponent<MeshFilter>().mesh.vertices.Length);
		Assert.False(scenery.GetChild(0).GetChild(0).gameObject.activeSelf);

		// After close, the panel is still active at 0.4 s, inactive by 0.5 s, and its Anim
		// parameter is 1.
		Play.Command("close");
		Play.Run(0.4f);
		Assert.True(Scenes.panel.gameObject.activeSelf);
		Play.Run(0.1f);
		Assert.False(Scenes.panel.gameObject.activeSelf);
		Assert.Equal(1, Scenes.panel.GetComponent<Animator>().GetInteger("Anim"));

		InstantiatePowerUps spawner = player.GetComponent<InstantiatePowerUps>();
		Transform shield = Object.Instantiate(spawner.shield, new Vector3(0, 0.5f, 50), Quaternion.identity);
		Transform coin2X = Object.Instantiate(spawner.coin2X, new Vector3(0, 0.5f, 50), Quaternion.identity);
		// In one second the shield turns 25 degrees about y and Coin2X 25 degrees about x.
		Play.Run(1);
		Assert.Equal(25, shield.rotation.eulerAngles.y, 0.6);
		Assert.Equal(25, coin2X.rotation.eulerAngles.x, 0.6);
	}
}
