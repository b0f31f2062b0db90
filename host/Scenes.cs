// The scene table: one builder for each scene name that the game loads, making the GameObjects that the
// Unity scene would hold, with the project's components and their inspector values.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// "GameMenuEGW" makes GameMenu add GameMenuEGW, "StageSelectJp" makes it add StageSelectJp,
	/// and any other value adds StageSelect.
	/// </summary>
	public static string menu = "StageSelect";

	/// <summary>
	/// This returns null for a name not in the table. The wrapper resets fog and ambient light
	/// before the scene's own build runs, so a scene such as Level4 can set its own ambient light
	/// afterwards.
	/// </summary>
	public static Action Builder(string name, TextWriter output)
	{
		Action build = null;
		switch (name)
		{
			case "GameMenu": build = GameMenu; break;
			case "GMRetry": build = GMRetry; break;
			case "0": build = Level0; break;
			case "1": build = Level1; break;
			case "2": build = Level2; break;
			case "3": build = Level3; break;
			// "4" and "4night" build the same level and differ only in ambient light.
			case "4": build = () => Level4(new Color(0.2f, 0.2f, 0.2f, 1)); break;
			case "4night": build = () => Level4(new Color(0, 0, 0, 1)); break;
			case "5": build = Level5; break;
			case "LevelStart": build = Prototype; break;
			case "First": build = () => Older<LevelControlFirst>(); break;
			case "Normal": build = () => Older<LevelControlNormal>(); break;
			case "Hard": build = () => Older<LevelControlHard>(); break;
		}
		if (build == null)
			return null;
		return () =>
		{
			output.WriteLine("scene " + name);
			RenderSettings.fogDensity = 0;
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
			build();
		};
	}

	/// <summary>
	/// Makes a named empty asset, so a clip, skin or texture field is not left null.
	/// </summary>
	static T Blank<T>(string name) where T : UnityEngine.Object, new()
	{
		T o = new T();
		o.name = name;
		return o;
	}

	static Transform fire;
	static Transform selfBomb;

	static GameObject Prefab(string name)
	{
		GameObject go = new GameObject(name);
		go.prefab = true;
		return go;
	}

	static GameObject Child(GameObject parent, string name, Vector3 localPosition)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = localPosition;
		return go;
	}

	static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	static Rigidbody Body(GameObject go, bool kinematic)
	{
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.isKinematic = kinematic;
		return body;
	}

	// The inspector's values that every scene sets alike: blank clips, skins and textures, the object's
	// own components, and the shared explosion prefabs.
	static T Inspector<T>(T b) where T : MonoBehaviour
	{
		// Only public instance fields that are still null are filled, so values set beforehand
		// stay. A Component field gets the component of that type on the same object, or null when
		// there is none. Components must therefore be added before Inspector runs. A Transform
		// field is filled only for the two particle names, from the prefabs that Stage makes.
		foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(b) != null || f.FieldType.IsValueType)
				continue;
			if (f.FieldType == typeof(AudioClip))
				f.SetValue(b, Blank<AudioClip>(f.Name));
			else if (f.FieldType == typeof(GUISkin))
				f.SetValue(b, Blank<GUISkin>(f.Name));
			else if (f.FieldType == typeof(Texture2D))
				f.SetValue(b, Blank<Texture2D>(f.Name));
			else if (f.FieldType == typeof(Transform) && f.Name == "fireParticle")
				f.SetValue(b, fire);
			else if (f.FieldType == typeof(Transform) && f.Name == "selfBombParticle")
				f.SetValue(b, selfBomb);
			else if (typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType != typeof(Transform))
				f.SetValue(b, b.GetComponent(f.FieldType));
		}
		return b;
	}

	static Transform Particle<T>(string name) where T : MonoBehaviour
	{
		GameObject go = Prefab(name);
		go.AddComponent<T>();
		return go.transform;
	}

	static GameObject Enemy<T>(string name, float cameraHeight, bool kinematic, bool lookAt = true) where T : MonoBehaviour
	{
		GameObject go = Prefab(name);
		// The collider, body, audio source and camera child are added before the behaviour, so
		// Inspector can fill rigidB, boxCollider and similar fields.
		Box(go, new Vector3(1.5f, 2, 1.5f), true);
		Body(go, kinematic);
		go.AddComponent<AudioSource>();
		GameObject eye = Child(go, "Camera", new Vector3(0, cameraHeight, 0));
		eye.AddComponent<Camera>();
		eye.AddComponent<CameraRect>();
		if (lookAt)
			eye.AddComponent<CameraLookAt>();
		else
			eye.AddComponent<Vector90Camera>();
		Inspector(go.AddComponent<T>());
		return go;
	}

	static Transform Walker(string name, float moveSpeed)
	{
		enemybehavier e = Enemy<enemybehavier>(name, 0.5f, true).GetComponent<enemybehavier>();
		e.moveSpeed = moveSpeed;
		e.extraSpeed = 1;
		return e.transform;
	}

	static Transform Afro()
	{
		GameObject go = Enemy<Afrobehavier>("Afro", 0.5f, true);
		GameObject head = Child(go, "AfroHead", new Vector3(0, 1.3f, 0));
		// Inspector runs before Box adds the head's collider, so boxC is assigned here rather than
		// filled by Inspector.
		Inspector(head.AddComponent<Afro>()).boxC = Box(head, new Vector3(1.5f, 1, 1.5f), true);
		return go.transform;
	}

	static Transform Tower()
	{
		GameObject go = Enemy<TowerAction>("Tower", 1, true);
		// The collider is one unit tall. The two parts below sit at y -1 (TowerMiddle) and y -2
		// (TowerUnder).
		go.GetComponent<BoxCollider>().size = new Vector3(1.5f, 1, 1.5f);
		TowerAction tower = go.GetComponent<TowerAction>();
		TowerTopDamage top = Inspector(go.AddComponent<TowerTopDamage>());
		tower.enemyDamage = top;
		top.enemyAction = tower;
		// This is the camera child that Enemy placed at height 1.
		tower.childCam = go.GetComponentInChildren(typeof(Camera)).transform;
		for (int i = 1; i <= 2; i++)
		{
			GameObject part = Child(go, i == 1 ? "TowerMiddle" : "TowerUnder", new Vector3(0, -i, 0));
			Box(part, new Vector3(1.5f, 1, 1.5f), true);
			Body(part, true);
			part.AddComponent<AudioSource>();
			Inspector(part.AddComponent<TowerUnderDamage>()).towerParent = go.transform;
			if (i == 1)
				tower.towerMid = Inspector(part.AddComponent<TowerMiddleAction>()).transform;
		}
		return go.transform;
	}

	static Transform Beam()
	{
		GameObject go = Prefab("Beam");
		// Enemies read the tags Shoot0 and Shoot1 in OnTriggerEnter to choose the damage and the
		// hit sound.
		go.tag = "Shoot0";
		go.AddComponent<LineRenderer>();
		Box(go, new Vector3(0.5f, 0.5f, 1.5f), true);
		ShootMove0 shot = Inspector(go.AddComponent<ShootMove0>());
		shot.shootSpeed = 40;
		shot.hitParticle = Particle<HitParticleBehavier>("HitParticle");
		return go.transform;
	}

	static Transform Missile()
	{
		GameObject go = Prefab("Missile");
		go.tag = "Shoot1";
		Box(go, new Vector3(0.5f, 0.5f, 1), true);
		go.AddComponent<AudioSource>();
		Child(go, "Smoke", Vector3.zero).AddComponent<ParticleEmitter>();
		Inspector(go.AddComponent<ShootMove1>()).hit1Particle = Particle<Hit1ParticleBehavier>("Hit1Particle");
		return go.transform;
	}

	// The stage that every level shares: the player, its face, the enemy cameras' control and the floor.
	static GameObject Stage(bool walking)
	{
		// Every level must build its stage first. This sets the static fire and selfBomb prefabs
		// that Inspector, LastBoss and Shot2 hand out, and each build makes new ones.
		fire = Particle<FireParticle>("FireParticle");
		selfBomb = Particle<FireParticle>("SelfBombParticle");
		new GameObject("CameraControl").AddComponent<CameraControl>();
		GameObject floor = new GameObject("Floor");
		floor.tag = "Stage";
		// The centre is at y -0.5 and the height is 1, so the floor's top is at y 0.
		floor.transform.position = new Vector3(0, -0.5f, 0);
		Box(floor, new Vector3(100, 1, 100), false);
		GameObject player = new GameObject("Player");
		// Enemies find the player in Start with FindWithTag("Player").
		player.tag = "Player";
		player.transform.position = new Vector3(0, 1, 0);
		Box(player, Vector3.one, false);
		Body(player, true);
		player.AddComponent<AudioSource>();
		PlayerDamage damage = Inspector(player.AddComponent<PlayerDamage>());
		// Only a walking player carries PlayerActionLeg. Kuttukibehavier calls it on contact.
		if (walking)
		{
			player.AddComponent<Animation>();
			PlayerActionLeg leg = player.AddComponent<PlayerActionLeg>();
			leg.bullet0 = Beam();
			leg.bullet1 = Missile();
			leg.betobeto = Prefab("Betobeto").transform;
			damage.pActLeg = Inspector(leg);
		}
		else
		{
			PlayerAction action = player.AddComponent<PlayerAction>();
			action.bullet0 = Beam();
			action.bullet1 = Missile();
			action.betobeto = Prefab("Betobeto").transform;
			damage.pAct = Inspector(action);
		}
		GameObject face = Child(player, "Face", new Vector3(0, 0.5f, 0));
		face.AddComponent<MeshRenderer>();
		Inspector(face.AddComponent<TextureChange>());
		return player;
	}

	static T Control<T>(GameObject player) where T : MonoBehaviour
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.AddComponent<AudioSource>();
		T control = Inspector(go.AddComponent<T>());
		Set(control, "player", player.transform);
		return control;
	}

	static GameObject Sphere(GameObject enemy)
	{
		GameObject sphere = Child(enemy, "Sphere", new Vector3(0, 1.2f, 0));
		sphere.AddComponent<MeshRenderer>();
		SphereColor color = Inspector(sphere.AddComponent<SphereColor>());
		color.enemy = enemy.transform;
		color.colorStart = Color.red;
		color.colorEnd = Color.green;
		return enemy;
	}

	// The enemies by the stage select's numbering (StageSelect.EnemyListWrite).
	static Transform Enemy(int number)
	{
		GameObject go;
		switch (number)
		{
			case 1: return Walker("Slow", 1);
			case 2: return Walker("Normal", 2);
			case 3: return Enemy<FallBehavier>("Drop", 0.5f, false).transform;
			case 4: return Enemy<CrabBehavier>("CrabWalk", 0.5f, true).transform;
			case 5: return Walker("Fast", 3);
			case 6: return Afro();
			case 7: return Tower();
			case 8:
				go = Enemy<ShieldAction>("Shield", 0.5f, true);
				go.GetComponent<BoxCollider>().size = new Vector3(1.5f, 2, 1);
				GameObject shield = Child(go, "ShieldShield", new Vector3(0, 0, 1));
				shield.tag = "Shield";
				Box(shield, new Vector3(2, 2, 1), true);
				shield.AddComponent<AudioSource>();
				shield.AddComponent<MeshRenderer>();
				Inspector(shield.AddComponent<shieldbehavier>()).shieldBody = go.transform;
				go.GetComponent<ShieldAction>().shieldShield = shield.transform;
				return go.transform;
			case 9:
				return Enemy<Vector90Behavier>("OddSight", 0.5f, true, false).transform;
			case 10:
				go = Walker("Big", 0.8f).gameObject;
				// At scale 3 with 9 hit points, the Big walker takes three times the default 3 hit
				// points.
				go.transform.localScale = new Vector3(3, 3, 3);
				go.GetComponent<enemybehavier>().hitPoints = 9;
				return go.transform;
			case 11: return Enemy<WarpBehavier>("Warp", 0.5f, true).transform;
			case 12:
				go = Sphere(Enemy<MoleBehavier>("Blind", 0.5f, true));
				((Camera)go.GetComponentInChildren(typeof(Camera))).enabled = false;
				return go.transform;
			case 13:
				go = Enemy<AirBehavier>("Bird", 0.5f, true);
				go.GetComponent<AirBehavier>().downSpeed = 20;
				return go.transform;
			case 14: return Enemy<ZombieBehavier>("Zombie", 0.5f, true).transform;
			case 15: return Enemy<Kuttukibehavier>("SlowDown", 0.5f, true).transform;
			case 16:
				go = Enemy<GuruguruBehavier>("Spin", 0.5f, true);
				go.GetComponent<GuruguruBehavier>().moveSpeed = 2;
				go.GetComponent<GuruguruBehavier>().rotateSpeed = 180;
				return go.transform;
			case 17:
				go = Enemy<CatcherBehavier>("BlackHole", 0.5f, true);
				Child(go, "CatchPoint", new Vector3(0, 0, 2)).AddComponent<CatchPoint>();
				return go.transform;
			case 18:
				go = Enemy<Ifieldbehavier>("BeamWall", 0.5f, true);
				GameObject field = Child(go, "Ifield", Vector3.zero);
				field.tag = "Ifield";
				Box(field, new Vector3(4, 3, 4), true);
				go.GetComponent<Ifieldbehavier>().ifield = field.transform;
				return go.transform;
			case 19: return Enemy<SidejumpBehavier>("SideStep", 0.5f, true).transform;
			case 20:
				go = Enemy<Corebehavier>("Light", 0.5f, true);
				GameObject core = Child(go, "Core", new Vector3(2.5f, 0, 0));
				Box(core, Vector3.one, true);
				Body(core, true);
				core.AddComponent<AudioSource>();
				core.AddComponent<MeshRenderer>();
				Inspector(core.AddComponent<CoreChildbehavier>()).coreParent = go.transform;
				go.GetComponent<Corebehavier>().coreChild = core.transform;
				return go.transform;
			case 21: return Enemy<PhantomKingbehavier>("Phantom", 0.5f, true).transform;
			case 22:
				go = Enemy<Peoplebehavier>("Girl", 0.5f, true);
				go.AddComponent<Animation>();
				return go.transform;
		}
		return null;
	}

	static void Enemies(MonoBehaviour control, int count)
	{
		// This sets enemy1 through enemyN. Each must be a public field on the control.
		for (int i = 1; i <= count; i++)
			Set(control, "enemy" + i, Enemy(i));
	}

	static void Level2()
	{
		Level<LevelControl2, LevelControl2B>(13, "LControl2b", () => new[] { TowerKing(), Enemy(13), Enemy(2), Enemy(1), Enemy(7) });
	}

	static Transform TowerKing()
	{
		GameObject boss1 = Enemy<Boss1Behavier>("Boss1", 0.5f, true);
		boss1.GetComponent<BoxCollider>().size = new Vector3(1.5f, 1, 1.5f);
		boss1.GetComponent<Boss1Behavier>().moveSpeed = 0.05f;
		GameObject under = Prefab("Boss1Under");
		Box(under, Vector3.one, true);
		Body(under, true);
		under.AddComponent<AudioSource>();
		under.AddComponent<MeshRenderer>();
		Inspector(under.AddComponent<Boss1UnderBehavier>());
		boss1.GetComponent<Boss1Behavier>().boss1Under = under.transform;
		return boss1.transform;
	}

	static void Level3()
	{
		Level<LevelControl3, LevelControl3B>(17, "LControl3b", () =>
		{
			GameObject king = Enemy<FlyKingBehavier>("BirdKing", 0.5f, true);
			king.GetComponent<FlyKingBehavier>().downSpeed = 20;
			return new[] { king.transform, Enemy(13), Enemy(14), Enemy(17), Enemy(15), Enemy(16), Enemy(8), Enemy(11), Enemy(1), Enemy(2) };
		});
	}

	// A stage of the walking player: the level's control with its enemies by number, and the boss's
	// control, which starts disabled until the level's control hands over to it, with the boss and the
	// others that its code brings in.
	static void Level<T, TBoss>(int count, string bossField, Func<Transform[]> bossEnemies) where T : MonoBehaviour where TBoss : MonoBehaviour
	{
		GameObject player = Stage(true);
		T control = Control<T>(player);
		Enemies(control, count);
		TBoss boss = Control<TBoss>(player);
		boss.enabled = false;
		Set(control, bossField, boss);
		// The list is built lazily, only after Stage has set the shared particle prefabs that
		// LastBoss and Shot2 read. Entry i goes to the boss's field enemy(i+1), in the order
		// given.
		Transform[] prefabs = bossEnemies();
		for (int i = 0; i < prefabs.Length; i++)
			Set(boss, "enemy" + (i + 1), prefabs[i]);
	}

	static void Level4(Color ambient)
	{
		// This runs inside the scene build, after the wrapper sets the default ambient light, so
		// this value stays.
		RenderSettings.ambientLight = ambient;
		Level<LevelControl4, LevelControl4B>(20, "LControl4b", () => new[] { Numbers(1), Numbers(2), Numbers(3), Enemy(17), Enemy(19), Enemy(18), Enemy(20), Enemy(8), Enemy(1), Enemy(2) });
	}

	// The number enemies of the boss Numbers, to be shot in the order of their names.
	static Transform Numbers(int i)
	{
		GameObject go;
		if (i == 1)
			go = Enemy<Number1Behavier>("Number1", 0.5f, true);
		else if (i == 2)
			go = Enemy<Number2Behavier>("Number2", 0.5f, true);
		else
			go = Enemy<Number3Behavier>("Number3", 0.5f, true);
		// The number is zero-based: Number1 gets 0, Number2 gets 1 and Number3 gets 2.
		Set(go.GetComponent(i == 1 ? typeof(Number1Behavier) : i == 2 ? typeof(Number2Behavier) : typeof(Number3Behavier)), "number", i - 1);
		return go.transform;
	}

	static void Level5()
	{
		Level<LevelControl5, LevelControl5B>(22, "LControl5b", () => new[] { LastBoss(), Enemy(21), Enemy(18), Enemy(19), Enemy(13), Enemy(20), Enemy(17), Enemy(14), Enemy(16), Enemy(11) });
	}

	static Transform LastBoss()
	{
		GameObject go = Enemy<LastBossbehavier>("LastBoss", 0.5f, true);
		LastBossbehavier boss = go.GetComponent<LastBossbehavier>();
		GameObject shot1 = Prefab("LBShot1");
		Box(shot1, Vector3.one, true);
		Body(shot1, true);
		shot1.AddComponent<AudioSource>();
		LBShot1behavier homing = Inspector(shot1.AddComponent<LBShot1behavier>());
		homing.moveSpeed = 2;
		homing.lBShoot1Par = fire;
		boss.shot1 = shot1.transform;
		boss.shot2 = Shot2("LBShot2", 4);
		boss.shot2Ready = Prefab("LBShot2Ready").transform;
		GameObject guard = Prefab("BeamGuard");
		guard.tag = "Mfield";
		Box(guard, new Vector3(4, 3, 1), true);
		boss.beamGuard = guard.transform;
		return go.transform;
	}

	static Transform Shot2(string name, float moveSpeed)
	{
		GameObject go = Prefab(name);
		Box(go, Vector3.one, true);
		Body(go, true);
		go.AddComponent<AudioSource>();
		LBShot2behavier shot = Inspector(go.AddComponent<LBShot2behavier>());
		shot.moveSpeed = moveSpeed;
		shot.hit1Particle = fire;
		shot.LBShot1Particle = selfBomb;
		return go.transform;
	}

	// The enemies of the older builds, by the heights at which their levels bring them in.
	static Transform OldEnemy(int number)
	{
		GameObject go;
		switch (number)
		{
			case 1:
				go = Sphere(Enemy<EnemyAction>("Enemy", 0.5f, true));
				EnemyDamage damage = Inspector(go.AddComponent<EnemyDamage>());
				damage.enemyAction = go.GetComponent<EnemyAction>();
				damage.enemyAction.enemyDamage = damage;
				return go.transform;
			case 2: return Sphere(Enemy<EnemyBehavierProto>("Proto", 0.5f, true)).transform;
			case 3: return Enemy<eg>("Eg", 0.5f, true).transform;
			case 4: return Walker("Normal", 2);
			case 5: return Walker("Fast", 3);
			case 6: return Tower();
			case 7: return Enemy(3);
			case 8: return Enemy(4);
			case 9: return Afro();
		}
		// Any number outside 1 to 9 gives the Slow walker, so enemy10 is always Slow.
		return Walker("Slow", 1);
	}

	static void Prototype()
	{
		GameObject player = Stage(false);
		LevelControl control = Control<LevelControl>(player);
		// The control starts disabled. LevelStart holds it as levelC.
		control.enabled = false;
		for (int i = 1; i <= 10; i++)
			Set(control, "enemy" + i, OldEnemy(i));
		control.enemyTest = OldEnemy(1);
		control.enemytestY = 1;
		GameObject wall = new GameObject("Wall");
		wall.transform.position = new Vector3(0, 0, -6);
		Box(wall, new Vector3(40, 2.5f, 1), true);
		wall.AddComponent<WallAction>();
		control.wall = wall.transform;
		GameObject start = new GameObject("LevelStart");
		Inspector(start.AddComponent<LevelStart>()).levelC = control;
		Inspector(start.AddComponent<LevelGUI>());
		GameObject ammo = new GameObject("Ammo");
		ammo.AddComponent<GUIText>();
		ammo.AddComponent<Ammo>().ammoTotal = 6;
		GameObject obstacle = new GameObject("Obstacle");
		obstacle.tag = "Obstacle";
		obstacle.transform.position = new Vector3(6, 1, 6);
		Box(obstacle, new Vector3(2, 2, 2), true);
		obstacle.AddComponent<AudioSource>();
		Inspector(obstacle.AddComponent<Obstacle>());
	}

	static void Older<T>() where T : MonoBehaviour
	{
		T control = Control<T>(Stage(false));
		for (int i = 1; i <= 10; i++)
			Set(control, "enemy" + i, typeof(T) == typeof(LevelControlHard) && i == 9 ? Tower() : typeof(T) != typeof(LevelControlFirst) && i == 4 ? Enemy(3) : OldEnemy(i));
	}

	static void Level0()
	{
		LevelControl0 control = Control<LevelControl0>(Stage(false));
		control.enemy1 = Walker("Slow", 1);
		control.enemy2 = Walker("Normal", 2);
		control.enemy3 = Enemy<Targetbehavier>("Target", 0.5f, true).transform;
	}

	static void Level1()
	{
		LevelControl1 control = Control<LevelControl1>(Stage(false));
		control.enemy1 = Walker("Slow", 1);
		control.enemy2 = Walker("Normal", 2);
		control.enemy3 = Enemy<FallBehavier>("Drop", 0.5f, false).transform;
		control.enemy4 = Enemy<CrabBehavier>("CrabWalk", 0.5f, true).transform;
		control.enemy5 = Walker("Fast", 3);
		control.enemy6 = Afro();
		control.enemy7 = Tower();
	}

	static void GameMenu()
	{
		GameObject menuObject = new GameObject("Menu");
		menuObject.AddComponent<AudioSource>();
		menuObject.AddComponent<AudioListenerVolume>();
		// GameMenuEGW gets none of the layout values below.
		if (menu == "GameMenuEGW")
		{
			Inspector(menuObject.AddComponent<GameMenuEGW>());
			return;
		}
		MonoBehaviour select = Inspector(menu == "StageSelectJp" ? (MonoBehaviour)menuObject.AddComponent<StageSelectJp>() : menuObject.AddComponent<StageSelect>());
		// Set writes boxed ints, so both select types must declare these as public int fields. A
		// field of any other type makes SetValue throw.
		Set(select, "buttonSizeX", 50);
		Set(select, "buttonSizeY", 40);
		Set(select, "buttonPositionX", 80);
		Set(select, "buttonPositionY", 90);
		Set(select, "eListSizeX", 250);
		Set(select, "eListSizeY", 40);
		Set(select, "eListPositionX", 540);
		Set(select, "eListPositionY", 50);
		Set(select, "eListHabaY", 28);
	}

	static void Set(object target, string field, object value)
	{
		// A name that is not a public instance field makes GetField return null, and the call
		// throws NullReferenceException. Program's catch does not handle that exception.
		target.GetType().GetField(field).SetValue(target, value);
	}

	static void GMRetry()
	{
		new GameObject("Retry").AddComponent<Retry>();
	}
}
