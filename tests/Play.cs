// Drives the host's scenes through the stand-in's frames, as the host does.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state and the scripts' score and lives are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play {
	/// <summary>Loads a scene of the host and runs its first frame, which starts its scripts.</summary>
	public static void Level(string scene, Action<GameObject[]> before = null){
		Scenes.Register();
		UnityEngine.Random.InitState(1);
		Engine.Load(scene);
		before?.Invoke(Engine.Objects.ToArray());
		Engine.Frame();
	}

	public static void Frames(int count, Action input = null){
		for (int i = 0; i < count; i++){
			input?.Invoke();
			Engine.Frame();
		}
	}

	/// <summary>Runs frames until the condition holds, for at most the given seconds of game time.</summary>
	public static bool Until(Func<bool> condition, float seconds){
		for (int i = 0; i < seconds / Time.deltaTime; i++){
			Engine.Frame();
			if (condition())
				return true;
		}
		return false;
	}

	public static GameObject Find(string tag) => GameObject.FindGameObjectWithTag(tag);
	public static int Count(string tag) => Engine.Objects.Count(o => o.tag == tag);
	public static bool Gone(GameObject gameObject) => !Engine.Objects.Contains(gameObject);

	public static Rigidbody Prefab(string tag) => tag switch {
		"Asteroid" => Scenes.asteroid,
		"SmallAsteroid" => Scenes.smallAsteroid,
		"EnemySpaceShip1" => Scenes.enemySpaceShip1,
		"EnemySpaceShip2" => Scenes.enemySpaceShip2,
		_ => MovementController.Enemylaser()
	};

	public static GameObject Spawn(Rigidbody prefab, Vector3 at) => ((Rigidbody)UnityEngine.Object.Instantiate(prefab, at, Quaternion.identity)).gameObject;

	/// <summary>A friendly laser as the player's ship fires it, placed at the given point.</summary>
	public static GameObject Fire(Vector3 at) => ((Rigidbody)UnityEngine.Object.Instantiate(MovementController.Friendlylaser(), at, Find("Player").transform.rotation)).gameObject;

	/// <summary>Hits the target with friendly lasers, one a frame.</summary>
	public static void Shoot(GameObject target, int times){
		for (int i = 0; i < times; i++){
			Fire(target.transform.position);
			Engine.Frame();
		}
	}
}
