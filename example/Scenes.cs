// The host's scene builders: the engine's scenes can't be loaded here, so each builder makes only the
// objects the game's scripts look up by name or need, as plain boxes in a plain layout. The copter
// starts at the origin facing +z; the red pad "PadFin" lies 20 ahead; a pit of water (layer 4) lies
// to the left, x -25..-15, z -5..5, its surface 2.8 below the ground.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The pad's box is 0.1 high, so centring it at y 0.05 puts its underside on the ground's top
	/// face at y 0. The ground boxes are 1 high and centred at y -0.5.
	/// </summary>
	public static readonly Vector3 PadPosition = new Vector3(0, 0.05f, 20);

	/// <summary>The layer of the rockets the copter fires.</summary>
	public const int OwnRocketLayer = 9;

	/// <summary>Registers "menu" and every Scene name of InitMissions, in that order, and sets the
	/// project's layer collision matrix: the copter's own rockets touch neither it nor each other.</summary>
	public static void RegisterAll()
	{
		// Layer 8 is the copter's: Apache puts the body and its model on it. Apache also puts the
		// copter's rocket prefab on layer 9, while the turrets' rocket prefab stays on layer 0, so
		// only the copter's own rockets pass through it.
		Physics.IgnoreLayerCollision(OwnRocketLayer, 8);
		Physics.IgnoreLayerCollision(OwnRocketLayer, OwnRocketLayer);
		Engine.Register("menu", Menu);
		InitMissions.setAllMissions();
		// The loop walks a copy of Config.AllMissions, so a change to that list during
		// registration cannot break the enumeration.
		foreach (OneMission m in new List<OneMission>(Config.AllMissions)) {
			// Each pass gets a fresh local, so every delegate captures its own mission rather than
			// a loop variable shared between passes.
			OneMission mission = m;
			Engine.Register(m.Scene, delegate { Mission(mission); });
		}
	}

	/// <summary>
	/// With a parent, SetParent keeps the local values, so localPosition is relative to that
	/// parent. With no parent the object stays at the root and the position is in world space. The
	/// GameObject constructor registers every object made here with the engine.
	/// </summary>
	static GameObject Obj(string name, Transform parent, Vector3 localPosition, int layer = 0)
	{
		GameObject go = new GameObject(name);
		go.layer = layer;
		if (parent != null) go.transform.SetParent(parent, false);
		go.transform.localPosition = localPosition;
		return go;
	}
	static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }
	/// <summary>
	/// The collider takes the given full size and is centred on the object. A trigger box reports
	/// overlaps instead of blocking.
	/// </summary>
	static BoxCollider Box(GameObject go, Vector3 size, bool trigger = false)
	{
		BoxCollider b = go.AddComponent<BoxCollider>();
		b.size = size;
		b.isTrigger = trigger;
		return b;
	}
	/// <summary>
	/// A kinematic body is moved only by code, never by forces or gravity, even when gravity is on,
	/// as for the ball and the targets.
	/// </summary>
	static Rigidbody Body(GameObject go, bool gravity, bool kinematic)
	{
		Rigidbody r = go.AddComponent<Rigidbody>();
		r.useGravity = gravity;
		r.isKinematic = kinematic;
		return r;
	}
	static AudioSource Sound(GameObject go) { return go.AddComponent<AudioSource>(); }
	/// <summary>
	/// Only the name is set: scripts can tell the textures apart by name, and no image data is
	/// given here.
	/// </summary>
	static Texture2D Tex(string name) { return new Texture2D { name = name }; }
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }
	/// <summary>
	/// Effects are built with GameObject.Prefab, so they stay out of the scene and only copies made
	/// from them act. Each one carries an emitter and an audio source.
	/// </summary>
	static Transform Effect(string name)
	{
		GameObject p = GameObject.Prefab(name);
		p.AddComponent<ParticleEmitter>();
		p.AddComponent<AudioSource>();
		return p.transform;
	}
	/// <summary>
	/// The GUI texture sits at the parent's origin, and its texture bears the control's own name,
	/// e.g. "FireButton".
	/// </summary>
	static GUITexture Control(string name, Transform parent)
	{
		GameObject go = Obj(name, parent, Vector3.zero);
		GUITexture t = Add<GUITexture>(go);
		t.texture = Tex(name);
		return t;
	}

	static void Menu()
	{
		// The MainCamera tag lets the engine's main-camera lookup find this camera.
		GameObject cam = Obj("Camera", null, new Vector3(0, 1, -10));
		cam.tag = "MainCamera";
		Add<Camera>(cam);
		// The debug overlays draw in front of the menu (GUI depth 0 against 2), so they come first.
		Add<test>(cam);
		Add<testAdmob>(cam);
		Add<Menu>(cam);
		SimpleDiag diag = Add<SimpleDiag>(cam);
		diag.fond = Tex("fond");
		diag.selectTxt = Tex("select");
		Add<RetourButton>(cam);
		Add<CreditText>(cam);
		Add<Iap>(cam);
		Add<AdmobController>(cam);
		Add<TwitterController>(cam);
		// This object holds only a sound, for the button click.
		Sound(Obj("ClicButton", null, Vector3.zero));
		MenuEntry("MenuControls", "Controls", 0.2f);
		MenuEntry("MenuCredits", "Credits", 0.5f);
		MenuEntry("MenuNoAds", "No Ads", 0.8f);
	}
	static void MenuEntry(string name, string text, float x)
	{
		// GUIText positions are in viewport units, so x 0.2, 0.5 and 0.8 spread the three entries
		// across the screen, a tenth of its height from the bottom.
		GameObject go = Obj(name, null, new Vector3(x, 0.1f, 0));
		Add<GUIText>(go).text = text;
		Add<MenuText>(go);
	}

	/// <summary>
	/// The copter must exist before the mission parts that hang from it or aim at it: the bucket,
	/// the magnet and rope, and the turrets.
	/// </summary>
	static void Mission(OneMission m)
	{
		Ground();
		GameObject apache = Apache(m);
		Camera(apache);
		Controls();
		Mission(m, apache);
	}

	static void Ground()
	{
		// The ground is four boxes around the pit; the pit's floor is 5 below.
		Ground("Ground", new Vector3(-112.5f, -0.5f, 0), new Vector3(175, 1, 400));
		Ground("Ground", new Vector3(107.5f, -0.5f, 0), new Vector3(245, 1, 400));
		Ground("Ground", new Vector3(-20, -0.5f, -102.5f), new Vector3(10, 1, 195));
		Ground("Ground", new Vector3(-20, -0.5f, 102.5f), new Vector3(10, 1, 195));
		// The ground's top is at y 0. Its boxes cover x -200..-25 and -15..230 across z -200..200,
		// and the two strips at x -25..-15 leave only z -5..5 open, which is the pit. The floor
		// box's top is at y -5.
		Ground("PoolFloor", new Vector3(-20, -5.5f, 0), new Vector3(10, 1, 10));
		// Layer 4 marks the water. Its trigger box is 2.2 high and centred at -3.9, so it fills y
		// -5..-2.8, from the pit floor up to the surface.
		GameObject water = Obj("Water", null, new Vector3(-20, -3.9f, 0), 4);
		Box(water, new Vector3(10, 2.2f, 10), true);
		MeshFilter mesh = Add<MeshFilter>(water);
		// The four corners span the pit's 10 by 10 area, at the water object's own height.
		mesh.mesh.vertices = new Vector3[] { new Vector3(-5, 0, -5), new Vector3(5, 0, -5), new Vector3(-5, 0, 5), new Vector3(5, 0, 5) };
		Add<MeshRenderer>(water);
		Add<Waves>(water);
		// "m1out" stands at z 100 with a "Building" child; both have only renderers.
		GameObject outside = Obj("m1out", null, new Vector3(0, 0, 100));
		Add<MeshRenderer>(outside);
		Add<MeshRenderer>(Obj("Building", outside.transform, Vector3.zero));
	}
	/// <summary>
	/// Every ground piece goes on layer 12, a layer the landing pad shares.
	/// </summary>
	static void Ground(string name, Vector3 position, Vector3 size) { Box(Obj(name, null, position, 12), size); }

	static GameObject Apache(OneMission m)
	{
		// The copter starts 1 above the ground, so its 0.5-high box has its underside at 0.75.
		// Gravity is off and the body is not kinematic, so it is not pulled down but still answers
		// forces and collisions.
		GameObject apache = Obj("Apache", null, new Vector3(0, 1, 0), 8);
		Body(apache, false, false);
		Box(apache, new Vector3(1, 0.5f, 2));
		Sound(apache);
		MonHeli heli = Add<MonHeli>(apache);
		heli.takeOff = Clip("takeOff");
		heli.paleFond = Clip("paleFond");
		PlayerMove move = Add<PlayerMove>(apache);
		move.Rocket = RocketPrefab();
		// Copies taken from this prefab keep layer 9, which RegisterAll set to ignore the copter
		// and each other.
		move.Rocket.gameObject.layer = OwnRocketLayer;
		Add<CopterPhysique>(apache);
		Add<InputClavier>(apache);
		Add<InputTactil>(apache);
		Add<InputGyro>(apache);
		Add<MachineGun>(apache).myBullet = BulletPrefab();
		Add<Ombre>(apache);
		// The model shares the copter's layer 8. The gun, rocket and rotor points below are its
		// children, so they move and turn with it.
		GameObject model = Obj("ApacheModele", apache.transform, Vector3.zero, 8);
		Add<MeshRenderer>(model);
		Obj("departGun1", model.transform, new Vector3(-0.4f, 0, 1.2f));
		Obj("departGun2", model.transform, new Vector3(0.4f, 0, 1.2f));
		Obj("departRocket", model.transform, new Vector3(0, -0.2f, 1.5f));
		GameObject pale1 = Obj("modele_pale1", model.transform, new Vector3(0, 0.4f, 0));
		Add<MeshRenderer>(pale1);
		Add<RotateY>(pale1);
		GameObject pale2 = Obj("modele_pale2", model.transform, new Vector3(0, 0.2f, -1.2f));
		Add<MeshRenderer>(pale2);
		Add<RotateZ>(pale2);
		// WatterPlane and OmbrePlane sit at the root, not under the copter. The splash emitter
		// starts with emission off.
		Add<ParticleEmitter>(Obj("WatterPlane", null, Vector3.zero)).emit = false;
		Add<MeshRenderer>(Obj("OmbrePlane", null, Vector3.zero));
		return apache;
	}

	/// <summary>
	/// Each call builds a new prefab kept out of the scene. The model is its child and is copied
	/// with it. The explosion effect and the ImpactRocket prefab are only referenced, so every copy
	/// points at those same objects.
	/// </summary>
	static Transform RocketPrefab()
	{
		GameObject p = GameObject.Prefab("Rocket");
		// Gravity is on and the body is not kinematic, so physics moves a fired rocket.
		Body(p, true, false);
		BoxCollider b = p.AddComponent<BoxCollider>();
		b.size = new Vector3(0.2f, 0.2f, 0.6f);
		Rocket r = p.AddComponent<Rocket>();
		r.thisAudio2 = p.AddComponent<AudioSource>();
		r.audioExplosion = Clip("explosion");
		r.audioPlop = Clip("plop");
		r.rocketExplosion = Effect("RocketExplosion");
		GameObject model = GameObject.Prefab("RocketModele");
		model.AddComponent<MeshRenderer>();
		model.transform.SetParent(p.transform, false);
		r.objModele = model.transform;
		GameObject impact = GameObject.Prefab("ImpactRocket");
		ImpactRocket ir = impact.AddComponent<ImpactRocket>();
		ir.rocketTexture = Tex("crack");
		r.impactRocket = ir;
		return p.transform;
	}

	/// <summary>
	/// Returns the Bullet component, not a Transform as RocketPrefab does. All five impact clips
	/// are one shared clip named "hole".
	/// </summary>
	static Bullet BulletPrefab()
	{
		GameObject p = GameObject.Prefab("Bullet");
		Bullet b = p.AddComponent<Bullet>();
		p.AddComponent<AudioSource>();
		b.standartImpact = Clip("impact");
		b.cibleImpact1 = Clip("cible1");
		b.cibleImpact2 = Clip("cible2");
		b.audioType = 3;
		b.bulletExplosion = Effect("BulletExplosion");
		b.bulletSplash = Effect("BulletSplash");
		GameObject impact = GameObject.Prefab("ImpactBullet");
		impact.AddComponent<AudioSource>();
		ImpactBullet ib = impact.AddComponent<ImpactBullet>();
		ib.bulletTexture = Tex("hole");
		ib.impact1 = ib.impact2 = ib.impact3 = ib.impact4 = ib.impact5 = Clip("hole");
		b.impactBullet = ib;
		return b;
	}

	static void Camera(GameObject apache)
	{
		// The camera starts 3 above and 8 behind the copter's start, facing +z since its rotation
		// is left at identity.
		GameObject cam = Obj("Main Camera", null, new Vector3(0, 3, -8));
		cam.tag = "MainCamera";
		Add<Camera>(cam);
		Sound(cam);
		Add<CameraMove>(cam);
		IntroCam intro = Add<IntroCam>(cam);
		intro.airMove = Clip("airMove");
		intro.musicFond = Clip("musicFond");
		Add<Write>(cam);
		GrayscaleEffect gray = Add<GrayscaleEffect>(cam);
		gray.shader = Shader.Find("Hidden/Grayscale Effect");
		gray.textureRamp = Tex("ramp");
		// Three fixed viewpoints sit under "FreeCam", all 5 up: two at x 10 and one at x -10.
		GameObject free = Obj("FreeCam", null, Vector3.zero);
		Sound(free);
		Obj("FreeCam1", free.transform, new Vector3(10, 5, -10));
		Obj("FreeCam2", free.transform, new Vector3(-10, 5, 25));
		Obj("FreeCam3", free.transform, new Vector3(10, 5, 40));
		GameObject path = Obj("IntroCam", null, Vector3.zero);
		Waypoint(path, new Vector3(30, 15, 40), new Vector3(20, 225, 0));
		Waypoint(path, new Vector3(-30, 12, 30), new Vector3(15, 135, 0));
		Waypoint(path, new Vector3(-10, 6, -15), new Vector3(10, 30, 0));
	}
	static void Waypoint(GameObject path, Vector3 position, Vector3 angles)
	{
		// Names follow the child count: the first call finds 0 children and makes "IntroPos1", and
		// the third makes "IntroPos3". The path sits unrotated at the origin, so the given
		// position and angles are world values.
		GameObject w = Obj("IntroPos" + (path.transform.childCount + 1), path.transform, position);
		w.transform.eulerAngles = angles;
		Add<IntroCamInit>(w);
	}

	static void Controls()
	{
		// One "GuiControl" object carries both Fps and ManageGUI.
		Add<Fps>(Obj("GuiControl", null, Vector3.zero)).gameObject.AddComponent<ManageGUI>();
		Transform all = Obj("AllControls", null, Vector3.zero).transform;
		Transform pads = Obj("PadControls", null, Vector3.zero).transform;
		// Only the left and right pads normalize. RightPad alone sits under "PadControls"; the
		// other controls go under "AllControls".
		Control("LeftPad", all).gameObject.AddComponent<GuiPad>().Normalize = true;
		Control("RightPad", pads).gameObject.AddComponent<GuiPad>().Normalize = true;
		Control("CenterPad", all).gameObject.AddComponent<GuiPad>();
		foreach (string b in new string[] { "CameraButton", "PauseButton", "FireButton", "CanadairButton" })
			Control(b, all).gameObject.AddComponent<GuiButton>();
		// The water gauge and the fill button get only a texture, no GuiButton.
		Control("JaugeWaterButton", all);
		Control("FillButton", all);

		PauseGui pause = Add<PauseGui>(Obj("PauseMenu", null, Vector3.zero));
		pause.boxBg = Tex("pauseBox");
		GameObject box = Obj("WinLostBox", null, Vector3.zero);
		Sound(box);
		WinLostGui win = Add<WinLostGui>(box);
		win.boxCompleteBackground = Tex("resultBox");
		win.starTextureOn = Tex("starOn");
		win.starTextureOff = Tex("starOff");
		win.audioStar = Clip("star");
		win.audioLandOff = Clip("landOff");
		win.audioFailed = Clip("failed");
		GameObject failed = Obj("HeliFailed", null, Vector3.zero);
		Sound(failed);
		HeliFailed hf = Add<HeliFailed>(failed);
		hf.heliExplosion = Effect("HeliExplosion");
		hf.heliSplash = Effect("HeliSplash");
		hf.audioCrash = Clip("crash");
		hf.audioSplash = Clip("splash");
		// Mission scenes build their own "ClicButton", as Menu does.
		Sound(Obj("ClicButton", null, Vector3.zero));
	}

	static Clignote Pad(bool lit)
	{
		// The pad is on the ground's layer 12, 4 by 4 and 0.1 thick. Clignote and EndMission sit
		// on the pad object itself.
		GameObject pad = Obj("PadFin", null, PadPosition, 12);
		Box(pad, new Vector3(4, 0.1f, 4));
		Add<MeshRenderer>(pad);
		Clignote blink = Add<Clignote>(pad);
		blink.isWarning = lit;
		Add<EndMission>(pad);
		return blink;
	}

	static void Mission(OneMission m, GameObject apache)
	{
		GameObject mission = Obj("Mission", null, Vector3.zero);
		// Only the free flight's pad is lit from the start; elsewhere the mission's code lights it.
		Pad(m.Type == 0);
		// A Type with no case, such as 3 or 4, gets only the pad and, depending on TypeSB, the
		// turrets. For example, Type 1 with TypeSB 5 builds the fires and then the turrets.
		switch (m.Type) {
			case 0: FreeFlight(mission); break;
			case 1: Fire(m, apache); break;
			case 2: Follow(); break;
			case 5: Candles(mission); break;
			case 6: Docker(mission, apache); break;
		}
		// Turrets also builds the two targets and the crane.
		if (m.TypeSB == 3 || m.TypeSB == 5) Turrets(apache);
	}

	static void FreeFlight(GameObject mission)
	{
		Add<FreeFlightMain>(mission);
		GameObject tuto = Obj("Tuto", null, Vector3.zero);
		Sound(tuto);
		Tuto t = Add<Tuto>(tuto);
		t.pad0 = Tex("pad0"); t.pad1 = Tex("pad1"); t.pad2 = Tex("pad2"); t.centerTxt = Tex("center");
		t.acc0 = Tex("acc0"); t.acc1 = Tex("acc1"); t.main = Tex("hand");
		Targets();

		// The clock's three hands are children placed at its centre.
		GameObject clock = Obj("Clock", null, new Vector3(-12, 3, 30));
		Sound(clock);
		Obj("Hour", clock.transform, Vector3.zero);
		Obj("Minute_Hand", clock.transform, Vector3.zero);
		Obj("Second_Hand", clock.transform, Vector3.zero);
		Add<Clock>(clock);
		GameObject led = Obj("Led", null, new Vector3(2, 0.2f, 22));
		Add<Light>(led);
		Add<LedWarn>(led);
		GameObject lamp = Obj("Lamp", null, new Vector3(-6, 2, 30));
		Add<MeshRenderer>(lamp);
		Add<SinColor>(lamp);
		Add<SinScale>(lamp);
		GameObject gun = Obj("Gun", null, new Vector3(6, 2, 30));
		Add<RotateGun>(gun);
		// "Music" carries DontDestroy and DectectCol, with no sound source of its own.
		GameObject keep = Obj("Music", null, Vector3.zero);
		Add<DontDestroy>(keep);
		Add<DectectCol>(keep);

		// The coin is a 1-unit trigger, so the copter passes through it and the overlap is
		// reported.
		GameObject coin = Obj("PieceSecret", null, new Vector3(-8, 2, 10));
		Box(coin, new Vector3(1, 1, 1), true);
		Sound(coin);
		Add<MeshRenderer>(coin);
		Add<PieceSecret>(coin);
		GameObject link = Obj("LinkAd", null, new Vector3(8, 1, 10));
		Box(link, new Vector3(1, 2, 1));
		Sound(link);
		Add<LinkAd>(link).HelidroidNb = 1;
		GameObject bloc = Obj("SecretBloc", null, new Vector3(8, 1, -8));
		Box(bloc, new Vector3(1, 2, 1));
		Sound(bloc);
		Add<SecretBloc>(bloc);
		// The ball is kinematic despite gravity, so it stays put until a script moves it. The
		// "Detail" box below is non-kinematic on layer 13 and 0.5 high at y 0.25, so it rests on
		// the ground and can be knocked about.
		GameObject ball = Obj("Ball", null, new Vector3(-8, 0.5f, -8));
		Box(ball, new Vector3(1, 1, 1));
		Body(ball, true, true);
		Sound(ball);
		Add<BallImpact>(ball);
		GameObject detail = Obj("Detail", null, new Vector3(5, 0.25f, -5), 13);
		Box(detail, new Vector3(0.5f, 0.5f, 0.5f));
		Body(detail, true, false);
		Sound(detail);
		Add<DetailImpact>(detail);
	}

	static void Targets()
	{
		// Cible1 is the left target at x -2 (isLeft true) and Cible2 the right one at x 2. Each
		// has its own layer, 22 and 24, and the crane behind them is on layer 23.
		Target("Cible1", new Vector3(-2, 1, 35), 22, true);
		Target("Cible2", new Vector3(2, 1, 35), 24, false);
		GameObject crane = Obj("Grue", null, new Vector3(0, 1, 45), 23);
		Box(crane, new Vector3(6, 2, 1));
	}
	static void Target(string name, Vector3 position, int layer, bool left)
	{
		GameObject go = Obj(name, null, position, layer);
		Box(go, new Vector3(1, 2, 0.2f));
		Body(go, true, true);
		Add<CibleInit>(go).isLeft = left;
	}

	static void Turrets(GameObject apache)
	{
		Targets();
		// Turret, with a rocket start point, stands at x 10 and Turret2, with a bullet start
		// point, at x -10, both at z 20 and aimed at the copter. The turret's rocket prefab stays
		// on layer 0, unlike the copter's.
		GameObject t1 = Obj("Turret", null, new Vector3(10, 1, 20));
		Obj("departRocket", t1.transform, new Vector3(0, 0, 1.5f));
		Turret turret = Add<Turret>(t1);
		turret.Target = apache.transform;
		turret.Rocket = RocketPrefab();
		GameObject t2 = Obj("Turret2", null, new Vector3(-10, 1, 20));
		Obj("departBullet", t2.transform, new Vector3(0, 0, 1.5f));
		Turret2 turret2 = Add<Turret2>(t2);
		turret2.Target = apache.transform;
		turret2.myBullet = BulletPrefab();
	}

	static void Fire(OneMission m, GameObject apache)
	{
		// The fires stand at world (15, 0.5, 10) and (15, 0.5, 16): the group's origin plus each
		// spot's local offset.
		GameObject fires = Obj("AllFire", null, new Vector3(15, 0, 10));
		FireSpot(fires, new Vector3(0, 0.5f, 0));
		FireSpot(fires, new Vector3(0, 0.5f, 6));
		// The bucket hangs 2 below the copter as its child. Being kinematic and a trigger, it
		// follows the copter without pushing anything.
		GameObject bucket = Obj("Bucket", apache.transform, new Vector3(0, -2, 0));
		Body(bucket, false, true);
		Box(bucket, new Vector3(0.6f, 0.6f, 0.6f), true);
		Sound(bucket);
		FillWater fill = Add<FillWater>(bucket);
		Add<ParticleEmitter>(Obj("WaterFall1", null, Vector3.zero)).emit = false;
		// Only when opt1 is 1 is the robot built and handed to the bucket's FillWater; otherwise
		// myRobot keeps the value it had when the component was added.
		if (m.opt1 == 1) {
			GameObject robot = Obj("Robot", null, new Vector3(20, 0.5f, 0));
			Box(robot, new Vector3(1, 1, 1));
			Body(robot, true, true);
			Sound(robot);
			Add<Animation>(robot);
			RobotAnim anim = Add<RobotAnim>(robot);
			anim.robot1 = Clip("robot1");
			anim.robot2 = Clip("robot2");
			fill.myRobot = anim;
			GameObject path = Obj("ParcoursRescue", null, Vector3.zero);
			Obj("Rescue1", path.transform, new Vector3(20, 0.5f, 8));
			Obj("Rescue2", path.transform, new Vector3(24, 0.5f, 14));
		}
	}
	static void FireSpot(GameObject fires, Vector3 local)
	{
		// Each fire sits on layer 18 with a 3 by 3 trigger, and the 2 by 2 "ColFire" trigger
		// inside it covers a smaller core. The "floor" child at -0.45 lands at world y 0.05, just
		// above the ground.
		GameObject fire = Obj("Fire", fires.transform, local, 18);
		Box(fire, new Vector3(3, 1, 3), true);
		Add<FireWater>(fire);
		Box(Obj("ColFire", fire.transform, Vector3.zero), new Vector3(2, 1, 2), true);
		Add<ParticleEmitter>(Obj("InnerCore", fire.transform, Vector3.zero));
		Add<ParticleEmitter>(Obj("OuterCore", fire.transform, Vector3.zero));
		Add<MeshRenderer>(Obj("floor", fire.transform, new Vector3(0, -0.45f, 0)));
	}

	static void Follow()
	{
		GameObject ai = Obj("AI", null, new Vector3(0, 3, 6));
		Sound(ai);
		Add<AiMove>(ai);
		Add<AiPointToPointMove>(ai);
		Add<FollowMe>(ai);
		GameObject p1 = FollowPos("ParcoursPos1", new Vector3(0, 3, 35));
		GameObject p2 = FollowPos("ParcoursPos2", new Vector3(25, 4, 45));
		GameObject p3 = FollowPos("ParcoursPos3", new Vector3(30, 3, 15));
		GameObject p4 = FollowPos("ParcoursPos4", new Vector3(40, 5, 30));
		GameObject p5 = FollowPos("ParcoursPos5", new Vector3(10, 3, 5));
		// The route branches: ParcoursPos1 leads to 2, 2 to either 3 or 4, both of those to 5, and
		// 5's empty list ends it. The links are set only after all five exist, because 2 names 3
		// and 4, which are made later.
		p1.GetComponent<ParcoursInit>().nextId = new GameObject[] { p2 };
		p2.GetComponent<ParcoursInit>().nextId = new GameObject[] { p3, p4 };
		p3.GetComponent<ParcoursInit>().nextId = new GameObject[] { p5 };
		p4.GetComponent<ParcoursInit>().nextId = new GameObject[] { p5 };
		p5.GetComponent<ParcoursInit>().nextId = new GameObject[0];
	}
	static GameObject FollowPos(string name, Vector3 position)
	{
		GameObject go = Obj(name, null, position);
		Add<ParcoursInit>(go);
		return go;
	}

	static void Candles(GameObject mission)
	{
		Add<CandleMain>(mission);
		// Six candles, Candle1 to Candle6, stand 4 apart at x -10, -6, -2, 2, 6 and 10 on the line
		// z 12. Each is a child of the mission object, with a flame emitter 1 above it.
		for (int i = 0; i < 6; i++) {
			GameObject candle = Obj("Candle" + (i + 1), mission.transform, new Vector3(-10 + i * 4, 1, 12), 0);
			Box(candle, new Vector3(1.5f, 2, 1.5f), true);
			Sound(candle);
			Add<ParticleEmitter>(Obj("Flame", candle.transform, new Vector3(0, 1, 0)));
			Add<CandleOne>(candle);
		}
	}

	static void Docker(GameObject mission, GameObject apache)
	{
		// The magnet hangs 2 below the copter. The rope starts 0.3 below, and its joints at -0.8
		// and -1.7 from there end up 1.1 and 2.0 below the copter, the last at the magnet's
		// height.
		GameObject magnet = Obj("Magnet", apache.transform, new Vector3(0, -2, 0));
		Body(magnet, false, true);
		Box(magnet, new Vector3(0.6f, 0.3f, 0.6f));
		Sound(magnet);
		Add<DockerMain>(magnet);
		GameObject rope = Obj("Mesh_Rope_Start", apache.transform, new Vector3(0, -0.3f, 0));
		QuickRope2 quick = Add<QuickRope2>(rope);
		quick.Joints.Add(Obj("Joint1", rope.transform, new Vector3(0, -0.8f, 0)));
		quick.Joints.Add(Obj("Joint2", rope.transform, new Vector3(0, -1.7f, 0)));
		GameObject trash = Obj("Trash", null, new Vector3(10, 0.5f, 10));
		Box(trash, new Vector3(3, 1, 3), true);
		Add<DockerEnd>(trash);
		// All four cans share one splash effect.
		Transform splash = Effect("CanSplash");
		Can(mission, new Vector3(3, 0.25f, 5), splash);
		Can(mission, new Vector3(-3, 0.25f, 5), splash);
		Can(mission, new Vector3(0, 0.25f, 9), splash);
		Can(mission, new Vector3(5, 0.25f, 13), splash);
	}
	static void Can(GameObject mission, Vector3 position, Transform splash)
	{
		GameObject can = Obj("Can", mission.transform, position);
		// The can and its larger child carry two tags, "DockerCan" and "DockerCan2". The child's
		// 1.2 trigger box encloses the 0.5 can, so it reports contacts before the can's own
		// collider touches anything.
		can.tag = "DockerCan";
		Box(can, new Vector3(0.5f, 0.5f, 0.5f));
		Body(can, true, false);
		Sound(can);
		Add<CanMagnet>(can).heliSplash = splash;
		Add<CanMove>(can);
		GameObject hit = Obj("CanHit", can.transform, Vector3.zero);
		hit.tag = "DockerCan2";
		Box(hit, new Vector3(1.2f, 1.2f, 1.2f), true);
		Sound(hit);
		Add<CanImpact>(hit);
	}
}
