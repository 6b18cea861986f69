/*
 * Drives the scenes that Scenes builds through Engine.Frame, using the stub Input and GUI in place
 * of a player. Each test checks positions, tag counts, GUI texts, the loaded level name and the
 * static score, lives and highest score. The tests set those statics before they matter, because
 * statics keep their values from one test to the next. Positions are checked after whole frames of
 * 0.02 seconds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {
	/// <summary>
	/// This is the x of the screen's right edge: orthographic size 10 times the 1024/768 aspect
	/// gives 40/3, about 13.33, with the camera at x 0.
	/// </summary>
	const float right = 40f / 3;

	[Fact]
	public void MenuShowsTheHighestScoreAndPlayLoadsLevelOne(){
		// The value is set before the load so that the menu's first OnGUI already draws it.
		MenuController.highestScore = 7;
		Play.Level("Menu");
		Assert.Contains("Highest Score:7", GUI.drawn);
		GUI.Press("Play!");
		Engine.Frame();
		Assert.Equal("LevelOne", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("GameOverScreen", "Game over!")]
	[InlineData("GamePassed", "Well Played!")]
	public void EndScreenShowsTheScoreKeepsTheHighestAndGoesBackToTheMenu(string scene, string title){
		MenuController.highestScore = 5;
		SpaceshipController.score = 8;
		Play.Level(scene);
		// GUI.drawn holds the texts drawn in the last frame's OnGUI, in the order the script drew
		// them.
		Assert.Equal(new[] { title, "Score: 8", "Go to Main Menu" }, GUI.drawn);
		Assert.Equal(8, MenuController.highestScore);
		SpaceshipController.score = 3;
		GUI.Press("Go to Main Menu");
		Engine.Frame();
		Assert.Equal(8, MenuController.highestScore);
		// The score was changed to 3 after the screen opened. Afterwards the highest score is
		// still 8 and the score is 0, which shows that the button resets the score without
		// comparing it again.
		Assert.Equal(0, SpaceshipController.score);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void PlayerShipMovesWithinTheBufferFiresAndShowsTheHud(){
		SpaceshipController.score = 4;
		Play.Level("LevelOne");
		Transform ship = Play.Find("Player").transform;
		Assert.Equal(3, SpaceshipController.lives);
		// Axes are cleared at the end of every frame, so the callback sets them again in each
		// frame.
		Play.Frames(1, () => Input.SetAxis("Vertical", 1));
		// Speed 8 at axis 1 for one frame of 0.02 seconds moves the ship 0.16. Horizontal was
		// never set, so GetAxis gives 0 and x stays at -10.
		Assert.Equal(8 * Time.deltaTime, ship.position.y, 4);
		Assert.Equal(-10, ship.position.x, 4);
		// 150 frames at 0.16 is 24 units, more than the 22.33 from x -10 to the edge. The ship is
		// held 1 from the edges: x = 40/3 - 1 and y = 10 - 1 = 9.
		Play.Frames(150, () => { Input.SetAxis("Vertical", 1); Input.SetAxis("Horizontal", 1); });
		Assert.Equal((right - 1, 9f), (ship.position.x, ship.position.y));
		// 160 frames at 0.16 is 25.6 units, enough to cross the 24.67 back to the opposite limits.
		Play.Frames(160, () => { Input.SetAxis("Vertical", -1); Input.SetAxis("Horizontal", -1); });
		Assert.Equal((1 - right, -9f), (ship.position.x, ship.position.y));
		Input.Press(KeyCode.Space);
		Engine.Frame();
		// The laser is made during the frame, after that frame's list of scripts was taken. It
		// gets no Update until the next frame, so it still sits exactly where the ship is.
		Assert.Equal(ship.position, Play.Find("FriendlyLaser").transform.position);
		Engine.Frame();
		Assert.Equal(new[] { "Score: 4", "Lives: 3" }, GUI.drawn);
	}

	[Fact]
	public void FriendlyLaserFliesRightAndSplitsAnAsteroidIntoTwoForOnePoint(){
		Play.Level("LevelOne");
		GameObject laser = Play.Fire(new Vector3(0, 5, 5));
		Engine.Frame();
		// The laser is fired between frames, so it runs in the next frame: 10 per second over 0.02
		// seconds gives x 0.2.
		Assert.Equal((10 * Time.deltaTime, 5f), (laser.transform.position.x, laser.transform.position.y));
		// At 10 per second it needs about 1.33 seconds to pass x 13.33, well inside the 2 seconds
		// allowed.
		Assert.True(Play.Until(() => Play.Gone(laser), 2));
		Assert.True(laser.transform.position.x > right);
		SpaceshipController.score = 0;
		Play.Spawn(Scenes.asteroid, new Vector3(0, 0, 5));
		Play.Fire(new Vector3(0, 0, 5));
		Engine.Frame();
		// The laser and the asteroid overlap in the next frame. The hit leaves two small asteroids
		// whose vertical speeds are equal in size and opposite in sign.
		float[] speeds = Engine.Objects.Where(o => o.tag == "SmallAsteroid").Select(o => o.GetComponent<AsteroidController>().speedY).ToArray();
		Assert.Equal(2, speeds.Length);
		Assert.NotEqual(0, speeds[0]);
		Assert.Equal(-speeds[0], speeds[1]);
		Assert.Equal((1, 0, 0), (SpaceshipController.score, Play.Count("Asteroid"), Play.Count("FriendlyLaser")));
	}

	[Theory]
	[InlineData("SmallAsteroid", 2)]
	[InlineData("EnemySpaceShip2", 3)]
	[InlineData("EnemyLaser", 0)]
	public void FriendlyLaserRemovesWhatItHitsForItsPoints(string tag, int points){
		Play.Level("LevelOne");
		SpaceshipController.score = 0;
		Play.Spawn(Play.Prefab(tag), new Vector3(0, 0, 5));
		Play.Fire(new Vector3(0, 0, 5));
		Engine.Frame();
		// An EnemyLaser is worth 0 points, yet the shot still removes both lasers.
		Assert.Equal((points, 0, 0), (SpaceshipController.score, Play.Count(tag), Play.Count("FriendlyLaser")));
	}

	[Fact]
	public void EnemyLaserFliesLeftCostsALifeAndEndsTheGameAtNone(){
		Play.Level("LevelOne");
		GameObject laser = Play.Spawn(MovementController.Enemylaser(), new Vector3(0, 5, 5));
		Engine.Frame();
		// It flies left at 10 per second: -0.2 after one frame.
		Assert.Equal(-10 * Time.deltaTime, laser.transform.position.x, 4);
		// Starting from 2 lives, the first hit leaves 1 and the level stays. The second hit
		// reaches 0, and GameOverScreen is already loaded when that same frame ends.
		SpaceshipController.lives = 2;
		Play.Spawn(MovementController.Enemylaser(), Play.Find("Player").transform.position);
		Engine.Frame();
		Assert.Equal((1, "LevelOne"), (SpaceshipController.lives, Application.loadedLevelName));
		Play.Spawn(MovementController.Enemylaser(), Play.Find("Player").transform.position);
		Engine.Frame();
		Assert.Equal((0, "GameOverScreen"), (SpaceshipController.lives, Application.loadedLevelName));
	}

	[Fact]
	public void AsteroidDriftsSpinsAndLeavesOnTheLeft(){
		Play.Level("LevelOne");
		GameObject rock = Play.Spawn(Scenes.asteroid, new Vector3(0, 5, 5));
		rock.GetComponent<AsteroidController>().speedY = 0.5f;
		// 50 frames are 1 second. speedX 3 to the left gives x -3, and speedY 0.5 gives y 5.5. A
		// spin of 45 degrees about z gives a quaternion z of sin(22.5°), which is sin(π/8).
		Play.Frames(50);
		Assert.Equal(-3, rock.transform.position.x, 3);
		Assert.Equal(5.5f, rock.transform.position.y, 3);
		Assert.Equal(System.MathF.Sin(System.MathF.PI / 8), rock.transform.rotation.z, 3);
		Assert.True(Play.Until(() => Play.Gone(rock), 5));
		Assert.True(rock.transform.position.x < -right);
	}

	[Fact]
	public void BombFliesLeftAtFifteenAndTakesThreeLivesEndingTheGame(){
		Play.Level("LevelOne");
		GameObject bomb = Play.Spawn(MovementController.Enemybomb(), new Vector3(0, 5, 5));
		Play.Frames(10);
		// 10 frames are 0.2 seconds, and at 15 per second the bomb moves 3 to the left.
		Assert.Equal(-3, bomb.transform.position.x, 3);
		Play.Spawn(MovementController.Enemybomb(), Play.Find("Player").transform.position);
		// A single bomb takes all 3 lives that the player starts a level with, as checked in the
		// player test.
		Engine.Frame();
		Assert.Equal((0, "GameOverScreen"), (SpaceshipController.lives, Application.loadedLevelName));
	}

	[Fact]
	public void EnemyShip1FliesLeftFiresAndFallsToFiveHitsForTwoPoints(){
		Play.Level("LevelOne");
		GameObject ship = Play.Spawn(Scenes.enemySpaceShip1, new Vector3(10, 5, 5));
		Assert.True(Play.Until(() => Play.Count("EnemyLaser") > 0, 5));
		Assert.True(ship.transform.position.x < 10);
		// The lasers it fired are removed so they cannot hit anything while the ship is being
		// shot.
		foreach (GameObject laser in Engine.Objects.Where(o => o.tag == "EnemyLaser").ToList())
			Object.Destroy(laser);
		SpaceshipController.score = 0;
		Play.Shoot(ship, 4);
		Assert.False(Play.Gone(ship));
		Play.Shoot(ship, 1);
		Assert.Equal(2, SpaceshipController.score);
		Assert.True(Play.Gone(ship));
	}

	[Fact]
	public void EnemyShip2FliesLeft(){
		Play.Level("LevelOne");
		GameObject ship = Play.Spawn(Scenes.enemySpaceShip2, new Vector3(10, 5, 5));
		Play.Frames(10);
		// At speed 5 for 0.2 seconds it moves 1, from x 10 to 9.
		Assert.Equal(9, ship.transform.position.x, 3);
	}

	[Theory]
	[InlineData("Asteroid")]
	[InlineData("EnemySpaceShip1")]
	[InlineData("EnemySpaceShip2")]
	public void RammingThePlayerCostsALifeAndRemovesTheRammer(string tag){
		Play.Level("LevelOne");
		GameObject rammer = Play.Spawn(Play.Prefab(tag), Play.Find("Player").transform.position);
		Engine.Frame();
		// The player starts the level with 3 lives, so a single ram leaves 2.
		Assert.Equal(2, SpaceshipController.lives);
		Assert.True(Play.Gone(rammer));
	}

	[Theory]
	[InlineData("LevelOne", "LevelTwo")]
	[InlineData("LevelTwo", "LevelTwo")]
	public void Boss1SlidesInBouncesAndFallsToTwentyHitsOnItsMiddle(string scene, string next){
		Play.Level(scene);
		// The large number of lives keeps stray hits from ending the level while the boss is
		// watched.
		SpaceshipController.lives = 1000;
		Transform boss = Play.Spawn(Scenes.boss1, new Vector3(16, 0, 5)).transform;
		// The boss comes in from x 16 and stops at or left of x 9. After that it moves between y 8
		// and -8: one frame after reaching either limit it has already turned back.
		Assert.True(Play.Until(() => boss.position.x <= 9, 3));
		Assert.True(Play.Until(() => boss.position.y >= 8, 3));
		Engine.Frame();
		Assert.True(boss.position.y < 8);
		Assert.True(Play.Until(() => boss.position.y <= -8, 6));
		Engine.Frame();
		Assert.True(boss.position.y > -8);
		SpaceshipController.score = 0;
		Play.Shoot(boss.gameObject, 19);
		Assert.False(Play.Gone(boss.gameObject));
		Play.Shoot(boss.gameObject, 1);
		Assert.Equal(10, SpaceshipController.score);
		// Play.Count is summed over all six part tags, so the middle's fall must remove the wings
		// and turrets too.
		Assert.Equal(0, new[] { "Boss1Mid", "Boss1Right", "Boss1Left", "Boss1TRight", "Boss1TLeft", "Boss1TMid" }.Sum(Play.Count));
		// The middle's fall leads to LevelTwo, whether the boss was met in LevelOne or in
		// LevelTwo.
		Assert.Equal(next, Application.loadedLevelName);
	}

	[Fact]
	public void Boss1WingFallsToTenHitsWithTheSideTurretsAndCostsALifeWhenItRams(){
		Play.Level("LevelOne");
		SpaceshipController.lives = 1000;
		GameObject boss = Play.Spawn(Scenes.boss1, new Vector3(0, 0, 5));
		GameObject wing = Play.Find("Boss1Right");
		SpaceshipController.score = 0;
		Play.Shoot(wing, 9);
		Assert.False(Play.Gone(wing));
		Play.Shoot(wing, 1);
		Assert.Equal(10, SpaceshipController.score);
		// Ten hits on one wing remove that wing and both side turrets. The boss itself stays.
		Assert.Equal((0, 0, 0), (Play.Count("Boss1Right"), Play.Count("Boss1TRight"), Play.Count("Boss1TLeft")));
		Assert.False(Play.Gone(boss));
		Vector3 player = Play.Find("Player").transform.position;
		// A second boss is placed 3 below the player, which puts its left wing, offset y +3, right
		// on the player. One life is lost, and one Boss1Left is left in the scene.
		Play.Spawn(Scenes.boss1, new Vector3(player.x, player.y - 3, 5));
		Engine.Frame();
		Assert.Equal((999, 1), (SpaceshipController.lives, Play.Count("Boss1Left")));
	}

	[Theory]
	[InlineData("LevelTwo", "GamePassed")]
	[InlineData("LevelOne", "LevelOne")]
	public void Boss2FallsToFiftyHitsForAHundredPoints(string scene, string next){
		Play.Level(scene);
		SpaceshipController.lives = 1000;
		GameObject boss = Play.Spawn(Scenes.boss2, new Vector3(5, 0, 5));
		SpaceshipController.score = 0;
		Play.Shoot(boss, 49);
		Assert.False(Play.Gone(boss));
		Play.Shoot(boss, 1);
		Assert.Equal(100, SpaceshipController.score);
		Assert.Equal(0, new[] { "Boss2", "Boss2R", "Boss2L", "Boss2M" }.Sum(Play.Count));
		// From LevelTwo the fall leads to GamePassed. From LevelOne the level name stays LevelOne.
		Assert.Equal(next, Application.loadedLevelName);
	}

	[Fact]
	public void TurretsFireEnemyLasersAndBombsFromWhereTheyAre(){
		Play.Level("LevelTwo");
		SpaceshipController.lives = 1000;
		Play.Spawn(Scenes.boss2, new Vector3(5, 0, 5));
		bool Fired(string shot, string turret) => Engine.Objects.Any(o => o.tag == shot && o.transform.position.Equals(Play.Find(turret).transform.position));
		bool right = false, left = false, middle = false;
		// Each flag keeps true once seen, because |= is used. The single & evaluates all three
		// Fired checks in every frame, where && would stop at the first false one.
		Assert.True(Play.Until(() => (right |= Fired("EnemyLaser", "Boss2R")) & (left |= Fired("EnemyLaser", "Boss2L")) & (middle |= Fired("Bomb", "Boss2M")), 10));
	}

	[Fact]
	public void LevelOneSendsAShipAndAnAsteroidEveryThreeSecondsThenBoss1(){
		// The callback lowers the number of asteroids to 2, so that Boss1 comes after two waves.
		Play.Level("LevelOne", objects => objects.Select(o => o.GetComponent<EnemyGeneratorController>()).Single(g => g != null).numberOfAsteroids = 2);
		SpaceshipController.lives = 1000;
		float start = Time.time;
		Assert.True(Play.Until(() => Play.Count("Asteroid") == 1, 4));
		// Each wave is one asteroid and one ship, 3 seconds apart. They appear off screen, between
		// 10 and 51 past the right edge.
		Assert.Equal(3, Time.time - start, 1);
		GameObject[] wave = Engine.Objects.Where(o => o.tag is "Asteroid" or "EnemySpaceShip1" or "EnemySpaceShip2").ToArray();
		Assert.Equal(2, wave.Length);
		Assert.All(wave, o => Assert.InRange(o.transform.position.x, right + 10, right + 51));
		Assert.True(Play.Until(() => Play.Find("Boss1Mid") != null, 4));
		// Boss1 comes 6 seconds after the start, once both asteroids are out. It appears at (16,
		// 0, 5), as in the Boss1 test.
		Assert.Equal(6, Time.time - start, 1);
		Assert.Equal(2, Play.Count("Asteroid"));
		Assert.Equal(new Vector3(16, 0, 5), Play.Find("Boss1Mid").transform.position);
	}

	[Fact]
	public void LevelTwoSendsTheWavesBoss1TwentyWavesWithEnemyShip2ThenBoss2(){
		Play.Level("LevelTwo", objects => objects.Select(o => o.GetComponent<EnemyGenerator2Controller>()).Single(g => g != null).numberOfAsteroids = 1);
		SpaceshipController.lives = 1000;
		float start = Time.time;
		Assert.True(Play.Until(() => Play.Count("Asteroid") == 1, 4));
		Assert.Equal((1, 0), (Play.Count("EnemySpaceShip1"), Play.Count("EnemySpaceShip2")));
		// With one asteroid, Boss1 is already out at the first wave, at 3 seconds.
		Assert.Equal(new Vector3(16, 0, 5), Play.Find("Boss1Mid").transform.position);
		Assert.True(Play.Until(() => Play.Count("EnemySpaceShip2") == 1, 4));
		Assert.Equal(6, Time.time - start, 1);
		// The EnemySpaceShip2 that comes at 6 seconds appears exactly where the newest asteroid
		// is.
		Assert.Equal(Engine.Objects.Last(o => o.tag == "Asteroid").transform.position, Play.Find("EnemySpaceShip2").transform.position);
		Assert.True(Play.Until(() => Play.Find("Boss2") != null, 60));
		// Boss2 comes 63 seconds after the start.
		Assert.Equal(63, Time.time - start, 1);
		Assert.Equal(new Vector3(16, 0, 5), Play.Find("Boss2").transform.position);
	}

	[Fact]
	public void SphereSpeedIsHeldWithinTwentyAndTheCursorObjectStandsUnderTheMouse(){
		Play.Level("Menu");
		Rigidbody sphere = Play.Find("Sphere").rigidbody;
		sphere.velocity = new Vector3(3, 25, 0);
		Input.mousePosition = new Vector3(1024, 768, 0);
		Engine.Frame();
		// Speeds over 20 in size are held to 19 on the same axis, and x is left at 3. The next two
		// frames show that -25 becomes -19 and that exactly 20 is kept.
		Assert.Equal(new Vector3(3, 19, 0), sphere.velocity);
		sphere.velocity = new Vector3(0, -25, 0);
		Engine.Frame();
		Assert.Equal(-19, sphere.velocity.y);
		sphere.velocity = new Vector3(0, 20, 0);
		Engine.Frame();
		Assert.Equal(20, sphere.velocity.y);
		Vector3 cursor = Engine.Objects.Single(o => o.GetComponent<SphereController>() != null).transform.position;
		// The mouse at the screen's top-right corner maps to x 40/3 and y 10, the edges of the
		// camera's view.
		Assert.Equal((right, 10f, -5f), (cursor.x, cursor.y, cursor.z));
	}
}
