/*
 * Builds the scene in code and hands control to the frame loop in Engine.Run. Small helpers make
 * collider boxes, numbered texture lists and audio sources. Main creates the camera, background,
 * floor, walls, eighteen bonus zones with shadows, three particle prefabs, the ball and the
 * objects that carry the game's scripts, and fills their fields. Everything must exist before Run,
 * because Run wakes only the objects that are active at that moment. Each frame then visits
 * scripts in the order their objects were created and, on one object, in the order they were
 * added.
 */
using UnityEngine;

// The host's part: what loading the game's scene would do in Unity. It creates the scene's objects in code,
// with the fields that the editor would fill, and runs the engine stand-in's frame loop on the typed commands.
// The camera shows 6.4 x 10.6 world units (50 pixels a unit); the floor's top is at y = -4.5, the walls'
// inner faces at x = -3 and 3.
public class startScene
{
	/// <summary>
	/// The physics sizes a BoxCollider by its localScale. At each contact its bounciness is
	/// averaged with the ball's 0.6, so the floor gives 0.6 and a wall gives (0.6 + 0.8) / 2 = 0.7.
	/// </summary>
	static GameObject box(string name, string tag, Vector3 position, Vector3 size, float bounciness)
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.position = position;
		g.transform.localScale = size;
		g.AddComponent<BoxCollider>().bounciness = bounciness;
		return g;
	}

	/// <summary>
	/// Calling textures("balls/ball", 21) gives blank textures named balls/ball0 to balls/ball20.
	/// </summary>
	static Texture2D[] textures(string path, int count)
	{
		Texture2D[] list = new Texture2D[count];
		for (int i = 0; i < count; i++) list[i] = new Texture2D(path + i);
		return list;
	}

	static AudioSource audioSource(GameObject g, string clip)
	{
		AudioSource source = g.AddComponent<AudioSource>();
		if (clip != null) source.clip = new AudioClip(clip);
		return source;
	}

	public static void Main()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		// The scale is pixelsPerUnit = 530 / (2 * 5.3) = 50. At z = -10 the camera sits in front
		// of every object, all of which lie at z of -0.6 or more.
		camera.AddComponent<Camera>().orthographicSize = 5.3f;

		Material wallsMaterial = new Material { name = "walls" };
		Material ballMaterial = new Material { name = "ball" };
		Material backgroundMaterial = new Material { name = "background" };
		GameObject background = new GameObject("background");
		background.tag = "background";
		background.transform.position = new Vector3(0, 0, 5);
		// The background has no collider, so it takes no part in physics or raycasts.
		background.transform.localScale = new Vector3(6.4f, 10.6f, 1);
		background.AddComponent<Renderer>().material = backgroundMaterial;
		box("floor", "floor", new Vector3(0, -5, 0), new Vector3(8, 1, 1), 0.6f);
		box("wallLeft", "wall", new Vector3(-3.5f, 0, 0), new Vector3(1, 12, 1), 0.8f).AddComponent<Renderer>().material = wallsMaterial;
		box("wallRight", "wall", new Vector3(3.5f, 0, 0), new Vector3(1, 12, 1), 0.8f).AddComponent<Renderer>().material = wallsMaterial;

		// Three sets of six zones (0-5, 6-11, 12-17), smaller set by set; in a set, pairs (left, right) at three heights.
		Transform[] zones = new Transform[18], shadows = new Transform[18];
		for (int i = 0; i < 18; i++)
		{
			// Even i goes to the left wall and odd i to the right; (i % 6) / 2 gives heights -3,
			// -1 and 1. For i = 7 this gives x = 3 and y = -3.
			Vector3 place = new Vector3(i % 2 == 0 ? -3 : 3, -3 + 2 * ((i % 6) / 2), -0.6f);
			// Each set is shorter than the last: height 2 for zones 0-5, 1.6 for 6-11 and 1.2 for
			// 12-17.
			Vector3 size = new Vector3(1, 2 - 0.4f * (i / 6), 1);
			GameObject zone = new GameObject("bonusZone" + i);
			GameObject shadow = new GameObject("bonusShadow" + i);
			zone.tag = "bonusZone";
			shadow.tag = "bonusShadow";
			zone.transform.position = shadow.transform.position = place;
			zone.transform.localScale = shadow.transform.localScale = size;
			// Zones and shadows start inactive, so show leaves them out.
			zone.active = shadow.active = false;
			zones[i] = zone.transform;
			shadows[i] = shadow.transform;
		}

		Transform[] particles = new Transform[3];
		string[] particleNames = { "particlesBronze", "particlesSilver", "particlesGold" };
		for (int i = 0; i < 3; i++)
		{
			GameObject prefab = new GameObject(particleNames[i]);
			prefab.tag = "particles";
			// A clone made by Instantiate takes the name, tag and scale and is active at once.
			prefab.active = false;
			particles[i] = prefab.transform;
		}

		GameObject controllerObject = new GameObject("gameController");

		GameObject ball = new GameObject("ball");
		ball.tag = "ball";
		ball.transform.position = new Vector3(0, 1, 0);
		ball.AddComponent<SphereCollider>().bounciness = 0.6f;
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<Renderer>().material = ballMaterial;
		ballBonus bonus = ball.AddComponent<ballBonus>();
		bonus.gameControllerObject = controllerObject;
		bonus.guiStyle1 = new GUIStyle();
		bonus.particles = particles;
		// The ball gets no Start, Update or physics until something sets it active, which also
		// calls its Awake.
		ball.active = false;

		GameObject admob = new GameObject("AdMob");
		admob.AddComponent<AdMobPlugin>();

		gameController controller = controllerObject.AddComponent<gameController>();
		controller.admobObject = admob;
		controller.ballsTextures = textures("balls/ball", 21);
		controller.backgroundsTextures = textures("backgrounds/background", 15);
		controller.flagsTextures = textures("flags/flag", 32);
		controller.guiButtons = textures("gui/guiButton", 7);
		controller.championBackground = new Texture2D("championBackground");
		controller.ballMaterial = ballMaterial;
		controller.backgroundMaterial = backgroundMaterial;
		controller.guiStyle1 = new GUIStyle();
		controller.guiSkin = new GUISkin();
		controller.balls = new Transform[] { ball.transform };
		controller.mixAudioClips = new AudioClip[10];
		// Clips are stored by index, so the order of these names fixes which index each sound has.
		string[] clipNames = { "back", "select", "click", "kick", "wall", "bonus", "whistle", "intro", "bestScores", "champion" };
		for (int i = 0; i < 10; i++) controller.mixAudioClips[i] = new AudioClip(clipNames[i]);
		controller.vivaAudioClips = new AudioClip[] { new AudioClip("viva1"), new AudioClip("viva2"), new AudioClip("viva3") };
		controller.bonusAudioSource = audioSource(controllerObject, null);
		controller.mixAudioSource = audioSource(controllerObject, null);
		controller.oneShotAudioSource = audioSource(controllerObject, null);
		controller.loopAudioSource = audioSource(controllerObject, "vivaLoop");

		// This script is added after gameController and before bounceBall, so Start, Update and
		// OnGUI reach the three in that order.
		bonusZones zonesScript = controllerObject.AddComponent<bonusZones>();
		zonesScript.bonusZonesTransforms = zones;
		zonesScript.bonusShadowTransforms = shadows;
		zonesScript.wallsMaterial = wallsMaterial;
		zonesScript.guiStyle1 = new GUIStyle();
		controllerObject.AddComponent<bounceBall>().gameControllerObject = controllerObject;

		GameObject banners = new GameObject("MAS_customBanners");
		myBannerServer bannerServer = banners.AddComponent<myBannerServer>();
		bannerServer.backgroundTexture = new Texture2D("MAS_background");
		bannerServer.closeButtonTexture = textures("MAS_closeButton", 4);
		bannerServer.closeButtonSize = new Vector2[] { new Vector2(0, 0), new Vector2(40, 40), new Vector2(40, 40), new Vector2(120, 40) };

		// Reads commands from standard input until the input ends or the game quits.
		Engine.Run(System.Console.In);
	}
}
