using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part that Unity's scene files play: builds the loading scene (build index 0) and the
/// game scene (build index 1) in code, with blank placeholder art.
/// </summary>
public static class Scenes {

	public static Image loadingBar;
	public static Animator cameraAnimator;
	public static Text leaderboardText;
	public static PanelDeactiveScript panel;
	static int lanes;

	/// <summary>
	/// Registers both scenes for the lane count (2, 3 or 4) and stores the leaderboard setting as
	/// the settings panel does.
	/// </summary>
	public static void Register(int noOfLanes){
		lanes = noOfLanes;
		PlayerPrefs.SetInt("GPGS", 1);
		Host.AddScene(0, Loading);
		Host.AddScene(1, Game);
	}

	static void Loading(){
		GameObject loading = new GameObject("Loading");
		loadingBar = loading.AddComponent<Image>();
		loading.AddComponent<LoadingScript>().loadingBar = loadingBar;
	}

	static GameObject Box(string name, Transform parent, Vector3 position, Vector3 size, bool trigger){
		GameObject box = new GameObject(name);
		box.transform.SetParent(parent);
		box.transform.position = position;
		BoxCollider collider = box.AddComponent<BoxCollider>();
		// The collider rises from the object's position: size y 1 gives centre 0.5, so it spans y
		// 0 to 1 above the position.
		collider.center = new Vector3(0, size.y / 2, 0);
		collider.size = size;
		collider.isTrigger = trigger;
		return box;
	}

	static GameObject Prefab(string name, Vector3 size, bool trigger){
		GameObject prefab = Host.Prefab(Box(name, null, Vector3.zero, size, trigger));
		if (trigger){
			// The spin marks power-ups: Play reports objects that have it, and the tests check the
			// turning.
			prefab.AddComponent<RotateScript>();
		}
		return prefab;
	}

	static Animation Clips(GameObject owner, params string[] names){
		Animation animation = owner.AddComponent<Animation>();
		foreach (string name in names){
			// Every clip lasts 0.6 s.
			animation.AddClip(name, 0.6f);
		}
		return animation;
	}

	static Mesh Quad(){
		Mesh mesh = new Mesh();
		// Four vertices and no triangles; combining a group of three such quads gives the 12
		// vertices the tests expect.
		mesh.vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(1, 1, 0) };
		return mesh;
	}

	static void Game(){
		// The x of each lane, as BunnyScript's lane tables have them.
		float[] laneX = lanes == 2 ? new[] { -0.375f, 0.375f } : lanes == 4 ? new[] { -0.75f, -0.375f, 0.375f, 0.75f } : new[] { -0.75f, 0f, 0.75f };
		GameObject[] hurdles = { Prefab("Hurdle", new Vector3(0.3f, 1, 0.3f), false), Prefab("HurdleFence", new Vector3(0.3f, 0.8f, 0.3f), false) };
		GameObject carrotRow = new GameObject("CarrotRow");
		// Five wide carrots 3 apart along z; this row becomes PowerUpsTrigger's glider carrots.
		for (int i = 0; i < 5; i++){
			Box("Carrot_for_Game", carrotRow.transform, new Vector3(0, -0.5f, i * 3), new Vector3(2, 1, 0.4f), true);
		}
		Host.Prefab(carrotRow);

		// The player: BunnyScript before the swipe detectors, and SwipeControls before
		// SwipeControls2, so that GetComponent<SwipeControls>() finds the first detector.
		GameObject player = Box("Bunny", null, new Vector3(0, 0, 2), new Vector3(0.3f, 1, 0.3f), false);
		player.tag = "Player";
		BunnyScript bunny = player.AddComponent<BunnyScript>();
		// The enum index is lanes minus 2: 2 lanes give 0, 4 lanes give 2.
		bunny.noOfLanes = (BunnyScript.NoOfLane)(lanes - 2);
		player.AddComponent<SwipeControls>();
		player.AddComponent<SwipeControls2>();
		gamemanager manager = player.AddComponent<gamemanager>();
		manager.maxdistance = 500;
		PowerUpsTrigger power = player.AddComponent<PowerUpsTrigger>();
		InstantiatePowerUps spawner = player.AddComponent<InstantiatePowerUps>();
		spawner.magnetDutation = spawner.coin2XDutation = spawner.gliderDutation = spawner.shieldDutation = 40;
		spawner.magnet = Prefab("Magnet", new Vector3(0.8f, 0.4f, 0.4f), true).transform;
		spawner.coin2X = Prefab("Coin2X", new Vector3(0.8f, 0.4f, 0.4f), true).transform;
		spawner.shield = Prefab("Shield", new Vector3(0.8f, 0.4f, 0.4f), true).transform;
		spawner.glider = Prefab("Glider", new Vector3(0.8f, 0.4f, 0.4f), true).transform;
		SingleLineTraffic traffic = player.AddComponent<SingleLineTraffic>();
		traffic.trafficcarobj = new[] { Prefab("HurdleCar", new Vector3(0.3f, 0.8f, 0.3f), false), Prefab("HurdleBus", new Vector3(0.3f, 1, 0.3f), false) };
		traffic.CurrentLine = SingleLineTraffic.Line.Leftline;
		traffic.duration = 100;
		player.AddComponent<Rigidbody>();
		power.anim = Clips(player, "Take 001", "Right", "Left", "Jump_1", "Jump_2", "Magnet_run", "ShieldRun", "MagnetRight", "ShieldRight",
			"MagnetLeft", "ShieldLeft", "Magnetjump", "ShieldJump", "GliderLeft", "GliderRight", "GliderStart", "GliderRun", "GliderLand",
			"MagnetSlide", "ShieldSlide", "Roll_1", "Roll_2", "Death_1");
		// MagnetFX must stay the player's first child, because the power-up test reads
		// GetChild(0).
		power.magnetFX = Box("MagnetFX", player.transform, new Vector3(0, -0.5f, 2), new Vector3(3, 2, 3), true).transform;
		// One object serves as both scripts' shield effect.
		power.shieldFx = bunny.shiledFxParticle = new GameObject("ShieldFx");
		power.shieldFx.transform.SetParent(player.transform);
		power.carrotFx = Host.Prefab(new GameObject("CarrotFx"));
		power.gliderCarrots = new[] { carrotRow };
		bunny.deathFx = Host.Prefab(new GameObject("DeathFx"));
		bunny.shieldFx = Host.Prefab(new GameObject("ShieldBurstFx"));
		bunny.lookAt = new GameObject("LookAt").transform;
		GameObject shadow = new GameObject("Shadow");
		shadow.AddComponent<MeshRenderer>();
		shadow.AddComponent<ShadowScript>();
		// The magnet shadow is the shadow's first child, which the power-up test checks.
		new GameObject("MagnetShadow").transform.SetParent(shadow.transform);
		bunny.shadow = shadow.transform;

		GameObject camera = new GameObject("Main Camera");
		cameraAnimator = camera.AddComponent<Animator>();
		// State lengths are in seconds; NewState moves on to CameraAnim only when anim is 1.
		cameraAnimator.AddState("NewState", 1);
		cameraAnimator.AddState("CameraAnim", 0.5f);
		cameraAnimator.AddState("CameraMoveAnim", 2);
		cameraAnimator.AddTransition("NewState", "CameraAnim", "anim", 1);
		cameraAnimator.AddTransition("CameraAnim", "CameraMoveAnim");
		camera.AddComponent<CameraStartAnim>().MainCamera = camera.AddComponent<Camera>();
		manager.anim = Clips(new GameObject("Menu"), "StartGameAnim");
		GameObject truck = new GameObject("Truck");
		Clips(truck, "Take 001");
		truck.AddComponent<TruckAnim>();
		GameObject audio = new GameObject("AudioMangaer");
		audio.AddComponent<AudioSource>();
		audio.AddComponent<AudioMangaer>();

		// Four straight floors of 100 along z, each with its hurdle placer, power-up point and
		// carrots in the middle.
		GameObject floorManager = new GameObject("FloorManager");
		MoveFloorScript[] floors = new MoveFloorScript[4];
		// This is the lane index of each floor's hurdle: with 3 lanes it is {2, 0, 1, 2}, so the
		// first hurdle, at z 70, stands in the rightmost lane.
		int[] hurdleLane = { lanes - 1, 0, lanes / 2, lanes - 1 };
		for (int i = 0; i < floors.Length; i++){
			// Each plane spans z i*100 to i*100+100; y -1 with centre 0.5 puts its top at y 0.
			GameObject plane = Box("Plane", floorManager.transform, new Vector3(0, -1, i * 100), new Vector3(3, 1, 100), false);
			plane.GetComponent<BoxCollider>().center = new Vector3(0, 0.5f, 50);
			floors[i] = plane.AddComponent<MoveFloorScript>();
			floors[i].isUsed = true;
			floors[i].powerScript = spawner;
			GameObject placer = new GameObject("HurdlePlacer");
			placer.transform.SetParent(plane.transform);
			placer.transform.position = new Vector3(laneX[hurdleLane[i]], 0, i * 100 + 70);
			placer.AddComponent<HurdleGenerator>().hurdles = hurdles;
			floors[i].hurdlePlacer = new[] { placer.GetComponent<HurdleGenerator>() };
			floors[i].PowerUpsPoint = new GameObject("PowerUpsPoint").transform;
			floors[i].PowerUpsPoint.SetParent(plane.transform);
			// The point is 40 into the floor, so a floor recycled 400 ahead puts its power-up at
			// 440.
			floors[i].PowerUpsPoint.position = new Vector3(0, 0, i * 100 + 40);
			// Three carrots per floor, at 20, 25 and 30 into it.
			for (int z = 20; z <= 30; z += 5){
				Box("Carrot_for_Game", plane.transform, new Vector3(0, 0.3f, i * 100 + z), new Vector3(0.3f, 0.3f, 0.3f), true);
			}
		}
		floorManager.AddComponent<FloorManager>().floors = floors;
		// It spans z 45 to 55, around the first floor's middle.
		Box("DirectionChanger", null, new Vector3(0, 0, 50), new Vector3(3, 2, 10), true).tag = "DirectionChanger";

		GameObject results = new GameObject("ResultsPanel");
		GameObject text = new GameObject("LeaderboardText");
		text.transform.SetParent(results.transform);
		leaderboardText = text.AddComponent<Text>();
		results.AddComponent<Canvas>().leaderBoardData = leaderboardText;
		results.AddComponent<Animator>();
		panel = results.AddComponent<PanelDeactiveScript>();

		GameObject scenery = new GameObject("Scenery");
		scenery.AddComponent<moveToScript>().distance = 100;
		for (int i = 0; i < 6; i++){
			GameObject combined = new GameObject("MeshCombine");
			combined.transform.SetParent(scenery.transform);
			combined.AddComponent<MeshFilter>().sharedMesh = Quad();
			combined.AddComponent<MeshRenderer>();
			combined.AddComponent<MeshCombine>();
			for (int j = 0; j < 2; j++){
				GameObject part = new GameObject("Tree");
				part.transform.SetParent(combined.transform);
				// Two trees per group, at x -1 and 1, with groups 10 apart in z.
				part.transform.position = new Vector3(j * 2 - 1, 0, i * 10);
				part.AddComponent<MeshFilter>().sharedMesh = Quad();
			}
		}
	}
}
