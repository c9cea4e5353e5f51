/*
 * Covers the world and effects scripts in the free-flight scene: terrain quality tiers and
 * low-frame-rate detection, distance culling, flashing lights and sirens, the copter shadow and
 * sparks, billboards and beacon rings, small motion and audio helpers, the minimap image export
 * and a notification button. Most tests build their own objects with Obj, attach the component
 * under test, advance frames with Player and compare the result with hand-computed values. Some
 * tests put shared Config or Application settings back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests
{
	static GameObject Obj(string name, float x, float y, float z, GameObject parent, params Type[] types)
	{
		GameObject go = new GameObject(name, types);
		if (parent != null)
		{
			// worldPositionStays is false and the world position is set afterwards, so the given
			// coordinates are world coordinates whatever the parent.
			go.transform.SetParent(parent.transform, false);
		}
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static AudioSource Sound(GameObject go, bool loop = false)
	{
		AudioSource a = go.AddComponent<AudioSource>();
		// The clip is 120 s of mono at 44100 Hz, longer than any wait in these tests.
		a.clip = AudioClip.Create(go.name, 44100 * 120, 1, 44100, false);
		a.loop = loop;
		return a;
	}

	static LensFlare Flare(GameObject parent) => Obj("Flare", 0, 0, 0, parent).AddComponent<LensFlare>();

	static void Hold(string axis)
	{
		// The axis stays at 1 after the frame; callers release it with Host.ReleaseAxes.
		Input.SetAxis(axis, 1f);
		Player.Frame();
	}

	static float Until(Func<bool> done)
	{
		float start = Time.time;
		// Runs at most 1000 frames and returns the elapsed game time even if the condition never
		// came true, so range checks also catch a timeout.
		for (int i = 0; i < 1000 && !done(); i++)
		{
			Player.Frame();
		}
		return Time.time - start;
	}

	[Fact]
	public void QualityTiersReachTerrainsAndFpsSwitchesModes()
	{
		// The fps flags are cleared so the tier values are not taken from a low-fps state left by
		// earlier tests.
		Config.DEBUG = Config.LOW_FPS = Config.VERY_LOW_FPS = Config.forceLOWFPS = false;
		// One row per quality, indexed by q + 1: heightmapPixelError, basemapDistance,
		// treeDistance, detailObjectDistance, detailObjectDensity and Config.ObjectDistance. For
		// example, quality -1 expects 200, 200, 500, 0, 0 and 300.
		float[][] tiers = { new[] { 200f, 200f, 500f, 0f, 0f, 300f }, new[] { 100f, 600f, 1250f, 0f, 0f, 500f }, new[] { 50f, 800f, 2000f, 150f, 1f, 550f } };
		for (int q = -1; q <= 1; q++)
		{
			Config.Quality = q;
			Host.Start("FreeFlight");
			Terrain[] terrains = UnityEngine.Object.FindObjectsOfType<Terrain>();
			Assert.NotEmpty(terrains);
			foreach (Terrain t in terrains)
			{
				Assert.Equal(tiers[q + 1], new[] { t.heightmapPixelError, t.basemapDistance, t.treeDistance, t.detailObjectDistance, t.detailObjectDensity, Config.ObjectDistance });
			}
		}
		List<int> refreshes = new List<int>();
		for (int f = 0; f < 100; f++)
		{
			Player.Frame();
			if (Config.refreshObjectQuality)
			{
				refreshes.Add(f);
			}
		}
		// Over 100 frames the refresh flag is raised 3 or 4 times, 29 to 32 frames apart, which is
		// about once a second at the 1/30 s frame time.
		Assert.InRange(refreshes.Count, 3, 4);
		Assert.All(refreshes.Skip(1).Zip(refreshes, (a, b) => a - b), d => Assert.InRange(d, 29, 32));

		try
		{
			Player.FrameTime = 1f / 15f;
			Host.Start("FreeFlight");
			// At 15 fps LOW_FPS is set after about 4 s, but VERY_LOW_FPS is not and no LowFps
			// label is drawn.
			Assert.InRange(Until(() => Config.LOW_FPS), 3.9f, 4.25f);
			Assert.False(Config.VERY_LOW_FPS);
			Assert.DoesNotContain(GUI.Shown, s => s.Contains("LowFps"));
			Player.FrameTime = 1f / 30f;
			// Back at 30 fps the flag clears after about 4 s; at 10 fps it is set again together
			// with VERY_LOW_FPS.
			Assert.InRange(Until(() => !Config.LOW_FPS), 3.9f, 4.25f);
			Player.FrameTime = 1f / 10f;
			Assert.InRange(Until(() => Config.LOW_FPS), 3.9f, 4.25f);
			Assert.True(Config.VERY_LOW_FPS);
			Config.DEBUG = true;
			Player.Frame();
			Assert.Contains(GUI.Shown, s => s.StartsWith("Label \"LowFps : True - "));
		}
		finally
		{
			// Frame time, flags and quality are restored even if an assertion failed.
			Player.FrameTime = 1f / 30f;
			Config.DEBUG = Config.LOW_FPS = Config.VERY_LOW_FPS = false;
			Config.Quality = 0;
		}
	}

	[Fact]
	public void ObjectsShowAndHideByDistance()
	{
		Config.Quality = -1;
		Config.MissionStep = 0;
		Host.Start("FreeFlight");
		Player.RunFor(1f);
		GameObject near = Obj("Near", 0, 0, -1100, null, typeof(DistanceObject));
		GameObject far = Obj("Far", 0, 0, -700, null, typeof(DistanceObject));
		GameObject miniNear = Obj("MiniNear", 0, 0, -1160, null, typeof(DistanceObjectMini));
		GameObject miniFar = Obj("MiniFar", 0, 0, -1080, null, typeof(DistanceObjectMini));
		GameObject mission = Obj("MissionFar", 0, 0, -700, null, typeof(DistanceObjectMission));
		ManageObject manage = Obj("Culling", 0, 0, 0, null, typeof(ManageObject)).GetComponent<ManageObject>();
		ManageObjectDetail detail = Obj("House", 0, 0, -700, null, typeof(ManageObjectDetail)).GetComponent<ManageObjectDetail>();
		GameObject inside = Obj("Inside", 0, 0, -700, detail.gameObject);
		detail.allActive = new[] { inside };
		GameObject limit = Obj("LimitWall", 0, 0, 0, null);
		Obj("Limit", 0, 0, 0, null, typeof(ManageLimit)).GetComponent<ManageLimit>().thisGameobject = limit;
		Player.RunFor(1.1f);
		// The order is near, far, miniNear, miniFar, mission, inside, limit. At the first position
		// only Near and MiniNear are active, and the counters report 2 tracked and 1 active for
		// each kind.
		Assert.Equal(new[] { true, false, true, false, false, false, false }, new[] { near, far, miniNear, miniFar, mission, inside, limit }.Select(g => g.activeSelf));
		Assert.Equal((2, 1, 2, 1), (manage.objectTotal, manage.objectActive, manage.objectMiniTotal, manage.objectMiniActive));

		GameObject player = GameObject.Find("Player");
		player.transform.position = new Vector3(0, 0, -750);
		Player.RunFor(1.1f);
		// With the player at z = -750 the states swap: Far, the mission object and the house's
		// inside turn on, while Near and MiniNear turn off.
		Assert.Equal(new[] { false, true, false, false, true, true, false }, new[] { near, far, miniNear, miniFar, mission, inside, limit }.Select(g => g.activeSelf));

		Config.MissionStep = 1;
		player.transform.position = new Vector3(1300, 0, -750);
		Player.RunFor(1.1f);
		// The settings are restored before asserting, so a failed check cannot leave them changed.
		Config.MissionStep = Config.Quality = 0;
		Assert.Equal(new[] { false, false, true, false, true }, new[] { far, inside, limit, miniFar, mission }.Select(g => g.activeSelf));
	}

	[Fact]
	public void GyrophareRadarAndPadLightsFlash()
	{
		Host.Start("FreeFlight", true);
		GameObject car = Obj("PoliceCar", 0, 0, -1100, null);
		Gyrophare[] gyros = { Obj("Gyro1", 0, 1, -1100, car, typeof(Gyrophare)).GetComponent<Gyrophare>(), Obj("Gyro2", 0, 1, -1100, car, typeof(Gyrophare)).GetComponent<Gyrophare>() };
		gyros[0].red = Flare(gyros[0].gameObject);
		gyros[0].white = Flare(gyros[0].gameObject);
		gyros[0].blue = Flare(gyros[0].gameObject);
		gyros[1].red2 = Flare(gyros[1].gameObject);
		GameObject siren = Obj("Siren", 0, 0, -1100, car, typeof(Siren));
		AudioSource sirenAudio = Sound(siren, true);
		GyroManage manage = car.AddComponent<GyroManage>();
		manage.gyro1 = gyros[0];
		manage.gyro2 = gyros[1];
		manage.audioSiren = siren.GetComponent<Siren>();
		manage.isActive = true;

		// The prefab of the first Type 5 mission is loaded only for its EndMission pad.
		GameObject checkpoints = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("mission/M" + Config.AllMissions.First(m => m.Type == 5).Id + "-prefab"));
		GameObject pad = checkpoints.transform.Find("EndMission").gameObject;
		Material padMaterial() => pad.GetComponent<Renderer>().material;

		RadarFlash[] radars = { Obj("Radar", 0, 0, -1200, null, typeof(RadarFlash)).GetComponent<RadarFlash>(), Obj("FarRadar", 500, 0, -1200, null, typeof(RadarFlash)).GetComponent<RadarFlash>() };
		foreach (RadarFlash r in radars)
		{
			r.white = Flare(r.gameObject);
			Sound(r.gameObject).clip = AudioClip.Create("flash", 4410, 1, 44100, false);
		}

		Player.Frame();
		Assert.True(gyros.All(g => g.enabled) && sirenAudio.isPlaying && gyros[0].red.enabled && gyros[1].red2.enabled);
		Assert.Equal(Color.red, padMaterial().color);
		// SetGyro toggles and returns the new state, first off and then on again; off also stops
		// the siren and the flares.
		Assert.False(manage.SetGyro());
		Assert.True(gyros.All(g => !g.enabled) && !sirenAudio.isPlaying && !gyros[0].blue.enabled && !gyros[1].red2.enabled);
		Player.Frames(10);
		Assert.True(manage.SetGyro());
		Player.Frames(10);
		// Red and white follow 3 + 3 sin and 3 + 3 cos of the same value; blue is 6 minus red, and
		// red2 matches red.
		Assert.Equal(3f + 3f * Mathf.Sin(5.5f), gyros[0].red.brightness, 3);
		Assert.Equal(3f + 3f * Mathf.Cos(5.5f), gyros[0].white.brightness, 3);
		Assert.Equal(6f - gyros[0].red.brightness, gyros[0].blue.brightness, 3);
		Assert.Equal(gyros[0].red.brightness, gyros[1].red2.brightness, 3);
		Assert.True(sirenAudio.isPlaying);

		Player.RunFor(0.5f);
		// The pad is white at 0.5 s and red again at 1.1 s; setWarning(false) turns it white at
		// once, and it stays white.
		Assert.Equal(Color.white, padMaterial().color);
		Player.RunFor(0.6f);
		Assert.Equal(Color.red, padMaterial().color);
		pad.GetComponent<Clignote>().setWarning(false);
		Assert.Equal(Color.white, padMaterial().color);
		Player.RunFor(3f);
		Assert.Equal(Color.white, padMaterial().color);

		Assert.Equal(new[] { 1f, 1f }, radars.Select(r => r.white.brightness));
		List<float> flashes = new List<float>();
		float brightest = 0f;
		Input.SetAxis("Horizontal", 1f);
		Hold("Vertical");
		for (float end = Time.time + 14f; Time.time < end; Player.Frame())
		{
			// A flash is counted only if at least 1 s has passed since the last counted one, so
			// one flash spread over several frames counts once.
			if (radars[0].enableFlash && radars[0].audio.isPlaying && (flashes.Count == 0 || flashes[^1] < Time.time - 1f))
			{
				flashes.Add(Time.time);
			}
			brightest = Mathf.Max(brightest, radars[0].white.brightness);
		}
		// Confirms the drive went over 32 and passed within 60 m of the radar, so the flash counts
		// come from a real pass.
		Assert.True(GameObject.Find("Player").GetComponent<CarPhysics>().Speed > 32f);
		Assert.True(Vector3.Distance(GameObject.Find("Player").transform.position, radars[0].transform.position) < 60f);
		Host.ReleaseAxes();
		Assert.Equal(3, flashes.Count);
		// Expects three flashes 6 to 6.1 s apart with peak brightness 15, while the radar 500 m
		// away stays at 1.
		Assert.All(flashes.Skip(1).Zip(flashes, (a, b) => a - b), d => Assert.InRange(d, 6f, 6.1f));
		Assert.Equal((15f, 1f), (brightest, radars[1].white.brightness));
	}

	[Fact]
	public void CopterShadowFollowsTheGroundAndSparksOnCrash()
	{
		Config.VERY_LOW_FPS = false;
		Host.Start("FreeFlight", true);
		Player.RunFor(1.5f);
		GameObject player = GameObject.Find("Player"), shadow = GameObject.Find("OmbreParent");
		ParticleEmitter spray = GameObject.Find("WatterPlane").GetComponent<ParticleEmitter>();
		ParticleSystem dust = shadow.GetComponentInChildren<ParticleSystem>();
		Material shade = GameObject.Find("OmbreRotate").GetComponent<Renderer>().material;
		// At the start the shadow lies on the ground at y 0 with alpha 0.87, dust is on and water
		// spray is off.
		Assert.True(shadow.activeSelf && dust.enableEmission && !spray.emit);
		Assert.Equal(0f, shadow.transform.position.y, 2);
		Assert.Equal(0.87f, shade.color.a, 2);

		player.transform.position = new Vector3(1100, 5, -1200);
		Player.Frames(2);
		// 5 m up at this spot, spray is on with max 20, dust is off and the shadow sits at 0.4
		// with alpha 0.14; 30 m up the shadow is hidden.
		Assert.True(shadow.activeSelf && !dust.enableEmission && spray.emit);
		Assert.Equal(0.4f, shadow.transform.position.y, 1);
		Assert.Equal((0.14f, 20f), (shade.color.a, spray.maxEmission));
		player.transform.position = new Vector3(1100, 30, -1200);
		Player.Frames(2);
		Assert.True(!shadow.activeSelf && !spray.emit);

		player.transform.position = new Vector3(2000, 5, 0);
		Player.Frames(2);
		Assert.True(!shadow.activeSelf && !dust.enableEmission && !spray.emit);

		player.transform.position = new Vector3(0, 0, -1200);
		ParticleEmitter sparks = GameObject.Find("Sparks").GetComponent<ParticleEmitter>();
		AudioSource sparksAudio = sparks.GetComponent<AudioSource>();
		// Takes off first, so the crash happens in flight with Step at 1.
		Hold("Vertical2");
		Host.ReleaseAxes();
		Player.Frame();
		Assert.Equal(1, Config.Step);
		Assert.False(sparks.emit);
		Player.Collide(player, GameObject.Find("Ground"), 20f);
		// The collision starts the sparks and their sound; the respawn stops both.
		Assert.True(sparks.emit && sparksAudio.isPlaying);
		Host.Click("Missions", "onClickLostEndRetry");
		Assert.False(sparks.emit || sparksAudio.isPlaying);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void BillboardsFaceTheCameraAndBeaconRingsWrap()
	{
		Host.Start("FreeFlight");
		Player.RunFor(2f);
		Transform cam = Camera.main.transform;
		GameObject bb = Obj("Sign", 0, 3, -1150, null, typeof(BillBoard)), look = Obj("Tree", 5, 3, -1150, null, typeof(BillboardLook));
		// Both billboards start turned 90 degrees, so matching the camera proves they rotated.
		bb.transform.rotation = look.transform.rotation = Quaternion.Euler(0, 90, 0);
		BillboardOne one = Obj("Lod", 0, 0, -1100, null, typeof(BillboardOne)).GetComponent<BillboardOne>();
		one.theMesh = Obj("Mesh", 0, 0, 0, one.gameObject);
		one.theBB = Obj("BB", 0, 0, 0, one.gameObject);
		Beacon beacon = Obj("Beacon", 0, 0, -1100, null, typeof(SphereCollider), typeof(Beacon)).GetComponent<Beacon>();
		beacon.GetComponent<Collider>().isTrigger = true;
		beacon.minY = 2f;
		beacon.maxY = 20f;
		GameObject[] rings = Enumerable.Range(0, 3).Select(i => Obj("Ring" + i, 0, i * 6 + 2, -1100, beacon.gameObject, typeof(BeaconRing))).ToArray();
		Player.Frames(2);
		Assert.Equal(0f, Vector3.Angle(cam.forward, bb.transform.forward), 1);
		Assert.Equal(0f, Vector3.Angle(cam.up, bb.transform.up), 1);
		Assert.Equal(0f, Vector3.Angle(cam.forward, look.transform.forward), 1);
		Assert.Equal(0f, Vector3.Angle(cam.up, look.transform.up), 1);
		// The camera is pitched, so a billboard that only turns around the vertical axis would
		// fail the up checks.
		Assert.NotEqual(0f, cam.eulerAngles.x, 1);

		(string, bool, bool)[] states = { ("SetMESH", true, false), ("SetBB", false, true), ("SetNO", false, false) };
		foreach ((string call, bool mesh, bool board) in states)
		{
			one.SendMessage(call);
			Assert.Equal((mesh, board), (one.theMesh.activeSelf, one.theBB.activeSelf));
		}

		float step = 200f / 30f;
		// Each expected height is the start height (2, 8 or 14), plus 18 (maxY - minY), minus two
		// steps of 200/30; for example, 2 + 18 - 13.33 = 6.67.
		Assert.Equal(new[] { 20f - 2 * step, 26f - 2 * step, 32f - 2 * step }, rings.Select(r => r.transform.position.y).ToArray(), new FloatEq());
		Player.Trigger(beacon.gameObject, GameObject.Find("Player"));
		Player.Frame();
		// Unity objects compare false once destroyed; the player entering the trigger leaves the
		// beacon in place.
		Assert.True(beacon);
		GameObject magnet = Obj("Hook", 0, 0, -1100, null, typeof(SphereCollider));
		magnet.layer = 14;
		Player.Trigger(beacon.gameObject, magnet);
		Player.Frame();
		// An object on layer 14 entering destroys the beacon and its rings.
		Assert.False(beacon);
		Assert.False(rings[0]);
	}

	class FloatEq : IEqualityComparer<float>
	{
		public bool Equals(float a, float b) => Math.Abs(a - b) < 0.01f;

		/// <summary>
		/// Returns a constant so every pair reaches Equals, which allows a 0.01 tolerance.
		/// </summary>
		public int GetHashCode(float f) => 0;
	}

	[Fact]
	public void MotionHelpersMoveFadeAndAnimate()
	{
		Host.Start("FreeFlight", true);
		Player.RunFor(1.5f);
		GameObject falling = Obj("Crate", 0, 200, -1000, null, typeof(Rigidbody), typeof(AddGravity));
		GameObject kine = Obj("Cone", 5, 0, -1150, null, typeof(BoxCollider), typeof(Rigidbody), typeof(BeginKine));
		kine.GetComponent<Rigidbody>().isKinematic = true;
		GameObject wreck = Obj("Wreck", 10, 0, -1150, null, typeof(FlipHelper));
		wreck.transform.rotation = Quaternion.Euler(0, 0, 180);
		GameObject smoke = Obj("Smoke", 0, 0, 0, null, typeof(DestroyTime));
		GameObject fade = Obj("Fade", 0, 0, 0, null, typeof(RectTransform), typeof(Image), typeof(FadeIn));
		testcam tc = Obj("TestCam", 0, 10, -1000, null, typeof(testcam)).GetComponent<testcam>();
		tc.target = Obj("Target", 50, 10, -1000, null).transform;
		tc.smooth = 3f;
		GameObject water = Obj("Cascade", 0, 0, 0, null, typeof(MeshRenderer), typeof(TextureAnimatorCascade));
		water.GetComponent<TextureAnimatorCascade>().Speed = new Vector2(0.7f, 0f);
		TextureAnimatorLac lac = Obj("Lake", 0, 0, 0, null, typeof(MeshRenderer), typeof(TextureAnimatorLac)).GetComponent<TextureAnimatorLac>();
		lac.Speed = new Vector2(3f * Mathf.PI, 1.5f * Mathf.PI);
		lac.Amplitude = new Vector2(0.1f, 0.2f);
		lac.frameSkip = 3;
		GameObject combined = Obj("Houses", 0, 0, 0, null, typeof(MeshRenderer), typeof(MeshFilter), typeof(meshCombine));
		foreach (Vector3 at in new[] { new Vector3(5, 0, 0), new Vector3(0, 2, 5) })
		{
			Obj("House", at.x, at.y, at.z, combined, typeof(MeshRenderer), typeof(MeshFilter)).GetComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.right } };
		}
		AudioSource music = Sound(Obj("Music", 0, 0, 0, null), true);
		music.gameObject.AddComponent<musicManager>();
		music.Play();

		Player.Frame();
		// After one frame the parent mesh holds both children's vertices with their offsets added,
		// so (0,0,0) and (1,0,0) at (5,0,0) become (5,0,0) and (6,0,0).
		Assert.Equal(new[] { new Vector3(5, 0, 0), new Vector3(6, 0, 0), new Vector3(0, 2, 5), new Vector3(1, 2, 5) }, combined.GetComponent<MeshFilter>().mesh.vertices);
		Assert.True(combined.activeSelf && combined.GetComponentsInChildren<MeshFilter>(true).Skip(1).All(m => !m.gameObject.activeSelf));
		float angle = Vector3.Angle(tc.transform.forward, Vector3.right);
		// The camera starts facing +z and the target lies along +x, so after one frame with smooth
		// 3 it has turned only partway; 55 frames later it is within 1 degree.
		Assert.InRange(angle, 75f, 88f);
		Player.Frames(29);
		// Values after 30 frames, which is 1 s at the 1/30 s frame time.
		Assert.Equal(Physics.gravity.y - 8f, falling.GetComponent<Rigidbody>().velocity.y, 2);
		Assert.Equal(0.7f, water.GetComponent<Renderer>().material.mainTextureOffset.y, 3);
		Assert.Equal(-0.1f, lac.GetComponent<Renderer>().material.mainTextureOffset.x, 3);
		Assert.Equal(0f, lac.GetComponent<Renderer>().material.mainTextureOffset.y, 3);
		Assert.Equal(0.2f, fade.GetComponent<Image>().color.a, 3);
		Assert.True(wreck.transform.up.y < 0f);
		Player.Frames(5);
		// The fade object is gone by frame 35; the smoke survives 85 frames and is gone by frame
		// 95.
		Assert.False(fade);
		Player.Frames(25);
		Assert.Equal(0.397f, water.GetComponent<Renderer>().material.mainTextureOffset.y, 2);
		Assert.True(Vector3.Angle(tc.transform.forward, Vector3.right) < 1f);
		Player.Frames(25);
		Assert.True(smoke);
		Player.Frames(10);
		Assert.False(smoke);

		Player.Collide(kine, GameObject.Find("Ground"), 5f);
		// A hit on the ground keeps the cone kinematic, and a hit by the player releases it.
		Assert.True(kine.GetComponent<Rigidbody>().isKinematic);
		Player.Collide(kine, GameObject.Find("Player"), 5f);
		Assert.False(kine.GetComponent<Rigidbody>().isKinematic);

		Assert.True(wreck.transform.up.y < 0f);
		Hold("Vertical2");
		Host.ReleaseAxes();
		Player.Frame();
		Assert.Equal(1, Config.Step);
		// The wreck left upside down is righted only after takeoff and lifted to y = 2; flipped
		// again, it stays over for 1.2 s and is then lifted to 4.
		Assert.True(wreck.transform.up.y > 0.99f);
		Assert.Equal(2f, wreck.transform.position.y, 2);
		wreck.transform.rotation = Quaternion.Euler(180, 0, 0);
		Player.RunFor(1.2f);
		Assert.True(wreck.transform.up.y < 0f);
		Player.RunFor(0.5f);
		Assert.Equal(4f, wreck.transform.position.y, 2);

		float played = music.time;
		// Saving fades to half volume by 0.5 s, stops by 1.1 s and stores the playback time under
		// musicB; loading resumes at that time and fades back to 1.
		musicManager.saveTimeMusicAndStop();
		Player.RunFor(0.5f);
		Assert.Equal(0.5f, music.volume, 1);
		Assert.True(music.isPlaying);
		Player.RunFor(0.6f);
		Assert.False(music.isPlaying);
		Assert.Equal(played, PlayerPrefs.GetFloat("musicB"));
		musicManager.loadTimeMusicAndPlay();
		Assert.True(music.isPlaying);
		Assert.Equal(played, music.time);
		Player.RunFor(1.1f);
		Assert.Equal(1f, music.volume);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void GenerateMapWritesAMinimapWithACrossPerMission()
	{
		Host.Start("FreeFlight");
		string dir = Path.Combine(Path.GetTempPath(), "game-map-" + Guid.NewGuid());
		string saved = Application.dataPath;
		// dataPath points to Assets inside a unique temporary folder, and the image is expected
		// one level above it.
		Application.dataPath = Path.Combine(dir, "Assets");
		Directory.CreateDirectory(Application.dataPath);
		try
		{
			Obj("MapMaker", 0, 0, 0, null, typeof(GenerateMap));
			Player.Frame();
			Assert.False(File.Exists(Path.Combine(dir, "Minimap.png")));
			// Clicks at y 25, halfway between the pause rectangle's right edge and x = 100.
			GUI.QueueClick(new Vector2((GameObject.Find("GuiControl").GetComponent<ManageGUI>().rectPause.xMax + 100f) / 2f, 25));
			Player.Frame();
			byte[] png = File.ReadAllBytes(Path.Combine(dir, "Minimap.png"));
			// After the 8-byte PNG signature comes the first chunk: its type at 12, then width and
			// height as big-endian integers at 16 and 20.
			Assert.Equal("IHDR", System.Text.Encoding.ASCII.GetString(png, 12, 4));
			Assert.Equal((512, 512), (BigEndian(png, 16), BigEndian(png, 20)));
			MemoryStream idat = new MemoryStream();
			// Each chunk is length, type, data and CRC, so the next one starts length + 12 bytes
			// on; the IDAT data is joined in order and inflated as one zlib stream.
			for (int at = 8; at < png.Length; at += BigEndian(png, at) + 12)
			{
				if (System.Text.Encoding.ASCII.GetString(png, at + 4, 4) == "IDAT")
				{
					idat.Write(png, at + 8, BigEndian(png, at));
				}
			}
			idat.Position = 0;
			MemoryStream raw = new MemoryStream();
			new ZLibStream(idat, CompressionMode.Decompress).CopyTo(raw);
			byte[] px = raw.ToArray();
			// 512 rows, each one filter byte plus 512 × 4 bytes, so 2049 bytes per row.
			Assert.Equal(512 * 2049, px.Length);
			// Rows are read bottom-up (511 - y), so y grows upward; +1 skips the row's filter
			// byte, and the four bytes are read little-endian.
			uint Pixel(int x, int y) => BitConverter.ToUInt32(px, (511 - y) * 2049 + 1 + x * 4);
			const uint red = 0xFF0000FF;
			// 120 red pixels, five per cross.
			Assert.Equal(24 * 5, Enumerable.Range(0, 512 * 512).Count(i => Pixel(i % 512, i / 512) == red));
			foreach (StartMission m in GameObject.Find("Missions").GetComponentsInChildren<StartMission>())
			{
				// Maps 3000 m of world x and z onto 512 pixels centred at 256; for example, x =
				// 750 gives 750 × 512 / 3000 + 256 = 384.
				int x = Mathf.RoundToInt(m.transform.position.x * 512f / 3000f + 256f), y = Mathf.RoundToInt(m.transform.position.z * 512f / 3000f + 256f);
				// Each cross is the centre plus its four neighbours, and the diagonal neighbour
				// must be 0.
				Assert.Equal(new uint[] { red, red, red, red, red, 0 }, new[] { Pixel(x, y), Pixel(x - 1, y), Pixel(x + 1, y), Pixel(x, y - 1), Pixel(x, y + 1), Pixel(x + 1, y + 1) });
			}
		}
		finally
		{
			Application.dataPath = saved;
			Directory.Delete(dir, true);
		}
	}

	/// <summary>
	/// PNG stores its integers most significant byte first.
	/// </summary>
	static int BigEndian(byte[] b, int at) => (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3];

	[Fact]
	public void TestGuiButtonSendsTheNotification()
	{
		Host.Start("FreeFlight");
		Obj("Notify", 0, 0, 0, null, typeof(TestGUI));
		// Console output is captured to read the log and restored in finally, even if a frame
		// throws.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			Player.Frame();
			GUI.QueueClick(new Vector2(150, 50));
			Player.Frame();
		}
		finally
		{
			Console.SetOut(console);
		}
		// Exactly one logged sendNotification call with the test name, title, label and 5, so one
		// click sends once.
		Assert.Equal(1, log.ToString().Split('\n').Count(l => l.Trim() == "AndroidJavaObject com.zeljkosassets.notifications.Notifier.sendNotification(Test Name, Test Title, Test Label, 5)"));
	}
}
