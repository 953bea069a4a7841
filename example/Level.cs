/*
 * Creates a fresh scene on each call: ground and wall boxes, effect, flower and weapon prefabs
 * kept out of the scene, a player with controller, weapon handler and eye camera, and an enemy
 * whose nav agent, movement, AI, health, ragdoll, hit box and gun refer to one another. Child, Box
 * and Effect only create and place objects, while Build does all the wiring and ends with one
 * frame.
 */
using UnityEngine;

/// <summary>
/// Does the engine's part: builds in code the scene that the scripts expect, with their fields set
/// as the inspector would, runs frames on typed commands and tells what happened.
/// </summary>
public partial class Level
{
	public movePlayer player;
	public moveCamera look;
	public handleWeapons weapons;
	public aiAgent enemy;
	public healthAgent health;

	// The scene, loaded: its first frame has awoken and started it.
	public static Level Build()
	{
		// Reset leaves the static flower list alone, so it is cleared here; otherwise marks from
		// an earlier Build would show in Status.
		Engine.Reset();
		handleWeapons.flowerList.Clear();
		Level level = new Level();
		// Its top is at y 0, where the player's controller, spanning 0 to 1.8, rests touching the
		// ground but not overlapping it.
		Box<BoxCollider>(new GameObject("Ground"), new Vector3(0, -0.5f, 0), new Vector3(100, 1, 100));
		Box<BoxCollider>(new GameObject("Wall"), new Vector3(0, 2, 22), new Vector3(40, 4, 1));

		// Art is blank: effects are a root with a child that holds the particles.
		GameObject muzzleFlash = Effect("MuzzleFlash", 0.1f, 0.2f), blood = Effect("Blood", 0.5f, 0.5f);
		GameObject flower = new GameObject("Flower");
		Engine.Prefab(flower);

		fireWeapon Arm(GameObject holder, Vector3 muzzleAt)
		{
			fireWeapon fire = holder.AddComponent<fireWeapon>();
			fire.muzzleLocator = Child(holder, "Muzzle", muzzleAt).transform;
			fire.muzzleFlash = muzzleFlash;
			fire.blood = blood;
			fire.flower = new GameObject[] { flower };
			return fire;
		}

		GameObject Weapon(string name, bool holdFire, int bullets, float delay, int damage)
		{
			GameObject root = new GameObject(name);
			root.AddComponent<moveWeapon>().localFollowPos = new Vector3(0.3f, -0.3f, 0.6f);
			fireWeapon fire = Arm(root, new Vector3(0, 0, 0.4f));
			fire.allowHoldFire = holdFire;
			fire.bulletPerShot = bullets;
			fire.fireDelay = delay;
			fire.damagePerBullet = damage;
			// Prefab walks only the children present now, so it must follow Arm, which adds the
			// Muzzle child; a child added later would stay in the scene.
			Engine.Prefab(root);
			return root;
		}

		GameObject body = new GameObject("Player");
		body.layer = 10;
		level.player = body.AddComponent<movePlayer>();
		level.player.player = Box<CharacterController>(body, new Vector3(0, 0.9f, 0), new Vector3(0.8f, 1.8f, 0.8f));
		level.weapons = body.AddComponent<handleWeapons>();
		// These three are prefabs and sit outside the scene, so Status names a weapon only once
		// some moveWeapon clone is in the scene.
		level.weapons.weapons = new GameObject[] { Weapon("Pistol", false, 1, 0.2f, 25), Weapon("Rifle", true, 1, 0.1f, 10), Weapon("Shotgun", false, 6, 0.8f, 8) };
		GameObject eye = Child(body, "Main Camera", new Vector3(0, 1.6f, 0));
		eye.AddComponent<Camera>();
		level.look = eye.AddComponent<moveCamera>();

		body = new GameObject("Enemy");
		body.layer = 9;
		body.transform.position = new Vector3(0, 0, 12);
		NavMeshAgent agent = body.AddComponent<NavMeshAgent>();
		agent.speed = 2;
		agent.stoppingDistance = 0.5f;
		moveAgent move = body.AddComponent<moveAgent>();
		move.nmAgent = agent;
		level.enemy = body.AddComponent<aiAgent>();
		level.enemy.moveScript = move;
		level.enemy.patrolLocations = new GameObject[] { Child(null, "Patrol", new Vector3(4, 0, 14)), Child(null, "Patrol", new Vector3(-4, 0, 14)), Child(null, "Patrol", new Vector3(0, 0, 18)) };
		level.health = body.AddComponent<healthAgent>();
		level.health.ragdoll = body.AddComponent<setRagdoll>();
		level.health.moveScript = move;
		level.health.aiScript = level.enemy;
		// Box returns the collider, so this is the Body child. Child leaves its layer at 0, so it
		// is set to 9 by hand. The box rises 2 units from the enemy's feet.
		GameObject bones = Box<BoxCollider>(Child(body, "Body", Vector3.zero), new Vector3(0, 1, 0), new Vector3(0.8f, 2, 0.8f)).gameObject;
		bones.layer = 9;
		bones.AddComponent<Rigidbody>();
		level.enemy.weaponScript = Arm(Child(body, "Gun", new Vector3(0, 1.5f, 0.5f)), new Vector3(0, 0, 0.3f));
		level.enemy.weaponScript.aiHandled = true;
		level.enemy.weaponScript.allowHoldFire = true;
		// One frame of 1/60 s, so Status read right after Build shows t 0.02.
		Engine.Step();
		return level;
	}

	static GameObject Child(GameObject parent, string name, Vector3 at)
	{
		GameObject child = new GameObject(name);
		// A null or destroyed parent gives a root object. The position is set after parenting, so
		// at is relative to the parent.
		child.transform.parent = parent ? parent.transform : null;
		child.transform.localPosition = at;
		return child;
	}

	static T Box<T>(GameObject holder, Vector3 center, Vector3 size) where T : Collider, new()
	{
		T box = holder.AddComponent<T>();
		box.center = center;
		box.size = size;
		return box;
	}

	static GameObject Effect(string name, float duration, float startLifetime)
	{
		GameObject root = new GameObject(name);
		GameObject particles = Child(root, "Particles", Vector3.zero);
		ParticleSystem system = particles.AddComponent<ParticleSystem>();
		system.duration = duration;
		system.startLifetime = startLifetime;
		particles.AddComponent<particleRemove>();
		Engine.Prefab(root);
		return root;
	}
}
