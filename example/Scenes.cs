// The game's scenes, built in code where the engine would read its scene files: each scene makes
// only the objects that the scripts look up or take as fields, with their inspector values.
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// The Rigidbody of each prefab root. The level builders hand them to the generators, and the
	/// tests spawn copies of them.
	/// </summary>
	public static Rigidbody asteroid, smallAsteroid, enemySpaceShip1, enemySpaceShip2, boss1, boss2;

	/// <summary>
	/// This must run before Engine.Load, because the scene builders added here read these fields
	/// and Resources. The prefabs are built once here, while each builder runs again on every load
	/// of its scene.
	/// </summary>
	public static void Register(){
		// Script puts the object in the scene, and Prefab takes it out again, so the object serves
		// only as a source for copies. The variable rock is reused for a second, separate object.
		AsteroidController rock = Script<AsteroidController>("Asteroid", 1);
		rock.speedX = 3;
		rock.rotationSpeed = 45;
		asteroid = Prefab(rock);
		rock = Script<AsteroidController>("SmallAsteroid", 0.5f);
		rock.speedX = 4;
		rock.rotationSpeed = 90;
		smallAsteroid = Prefab(rock);
		EnemySpaceshipController ship = Script<EnemySpaceshipController>("EnemySpaceShip1", 1);
		ship.speedX = 3;
		enemySpaceShip1 = Prefab(ship);
		EnemySpaceShip2Controller ship2 = Script<EnemySpaceShip2Controller>("EnemySpaceShip2", 1);
		ship2.speedX = 5;
		enemySpaceShip2 = Prefab(ship2);
		Boss1Controller first = Script<Boss1Controller>("Boss1Mid", 1.5f);
		first.speedX = 3;
		// The parts are parented before Prefab(first) is called, because Engine.Prefab removes the
		// root's children along with it. With the root at (0, 0, 5), Boss1Right lands at (0, -3,
		// 5).
		Part<Boss1WingsController>(first, "Boss1Right", 0, -3, 1.5f);
		Part<Boss1WingsController>(first, "Boss1Left", 0, 3, 1.5f);
		Part<BossTriggerController>(first, "Boss1TRight", -1, -3, 0.5f);
		Part<BossTriggerController>(first, "Boss1TLeft", -1, 3, 0.5f);
		Part<BossBombTriggerController>(first, "Boss1TMid", -1.5f, 0, 0.5f);
		boss1 = Prefab(first);
		Boss2Controller second = Script<Boss2Controller>("Boss2", 2);
		Part<BossTriggerController>(second, "Boss2R", -1, -3, 0.5f);
		Part<BossTriggerController>(second, "Boss2L", -1, 3, 0.5f);
		Part<BossBombTriggerController>(second, "Boss2M", -2, 0, 0.5f);
		boss2 = Prefab(second);

		LaserController friendlyLaser = Script<LaserController>("FriendlyLaser", 0.2f);
		// The field is set before Resources.Add, because copies are memberwise clones of this
		// script and so keep the value.
		friendlyLaser.smallAsteroid = smallAsteroid;
		Resources.Add("FriendlyLaser", friendlyLaser.gameObject);
		Resources.Add("EnemyLaser", Script<LaserController>("EnemyLaser", 0.2f).gameObject);
		Resources.Add("Bomb", Script<BombController>("Bomb", 0.4f).gameObject);

		// The menu and both end screens share this builder: a camera and a MenuController.
		System.Action screen = () => {
			Camera();
			new GameObject("Menu").AddComponent<MenuController>();
		};
		Engine.AddScene("GameOverScreen", screen);
		Engine.AddScene("GamePassed", screen);
		Engine.AddScene("Menu", () => {
			screen();
			// The Sphere has a Rigidbody but no Collider, so it never takes part in the trigger
			// overlaps.
			new GameObject("Sphere") { tag = "Sphere" }.AddComponent<Rigidbody>();
			new GameObject("Cursor").AddComponent<SphereController>();
		});
		Engine.AddScene("LevelOne", () => {
			Camera();
			Player();
			EnemyGeneratorController generator = new GameObject("EnemyGenerator").AddComponent<EnemyGeneratorController>();
			generator.numberOfAsteroids = 5;
			generator.asteroidPrefab = asteroid;
			generator.SpaceShip = new[] { enemySpaceShip1, enemySpaceShip2 };
			generator.boss1prefab = boss1;
		});
		Engine.AddScene("LevelTwo", () => {
			Camera();
			Player();
			EnemyGenerator2Controller generator = new GameObject("EnemyGenerator").AddComponent<EnemyGenerator2Controller>();
			generator.numberOfAsteroids = 5;
			generator.asteroidPrefab = asteroid;
			generator.spaceshipPrefab = enemySpaceShip1;
			generator.enemySpaceShip2Prefab = enemySpaceShip2;
			generator.boss1prefab = boss1;
			generator.boss2prefab = boss2;
		});
	}

	static void Camera(){
		Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
		// Size 10 on a 1024 by 768 screen makes x run from -40/3 to 40/3 and y from -10 to 10.
		camera.orthographicSize = 10;
		camera.transform.position = new Vector3(0, 0, -10);
	}

	/// <summary>Turned 90 degrees about z, so that its local down, the way its lasers fly, is the
	/// screen's right.</summary>
	static void Player(){
		SpaceshipController player = Script<SpaceshipController>("Player", 1);
		player.movementspeed = 8;
		player.buffer = 1;
		// z 5 keeps the player in the same plane as everything Script makes, since overlap
		// distances are measured in 3D.
		player.transform.position = new Vector3(-10, 0, 5);
		player.transform.rotation = Quaternion.Euler(0, 0, 90);
	}

	/// <summary>An object that collides: a Rigidbody, a Collider, its script and tag, at z 5.</summary>
	static T Script<T>(string tag, float radius) where T : MonoBehaviour, new(){
		GameObject body = new GameObject(tag) { tag = tag };
		body.AddComponent<Rigidbody>();
		body.AddComponent<Collider>().radius = radius;
		body.transform.position = new Vector3(0, 0, 5);
		return body.AddComponent<T>();
	}

	static Rigidbody Prefab(Component root) => Engine.Prefab(root.gameObject).rigidbody;

	static void Part<T>(Component root, string tag, float x, float y, float radius) where T : MonoBehaviour, new(){
		T part = Script<T>(tag, radius);
		// The part is parented after it is placed, so later moves and the removal of the root
		// carry the part along with it.
		part.transform.position = root.transform.position + new Vector3(x, y, 0);
		part.transform.parent = root.transform;
	}
}
