/*
 * Moves a laser shot each frame, removes it once it leaves the horizontal bounds held by
 * MovementController, and resolves its hits by tag. Friendly shots score points, split asteroids
 * into two fragments and pass damage to enemies and boss parts through SendMessage. Enemy shots
 * take a life from the player and load the game-over scene when none remain. Score and lives are
 * static counters on SpaceshipController, so every laser and the menu share the same values.
 */
using UnityEngine;
using System;

[Serializable]
public class LaserController : MonoBehaviour
{
    public float laserspeed;
    public Vector3 direction;
    public Rigidbody smallAsteroid;
    public float ran;
    public SpaceshipController score;
    public int enemyspaceship1lives;

    public SpaceshipController lives;

    public virtual void Start()
    {
        enemyspaceship1lives = 5;
        score = GameObject.FindGameObjectWithTag("Player").GetComponent<SpaceshipController>();
        lives = GameObject.FindGameObjectWithTag("Player").GetComponent<SpaceshipController>();
        // The shot's tag picks its travel direction, and Translate applies it in the laser's local
        // space, so the on-screen heading also depends on the rotation it was spawned with.
        if (this.tag == "FriendlyLaser")
        {
            direction = Vector3.down;
        }
        else
        {
            direction = Vector3.left;
        }
    }

    public virtual void Update()
    {
        // Moves 10 units per second along direction, independent of frame rate.
        this.transform.Translate(direction * 10 * Time.deltaTime);
        // Only x is checked, so a shot leaving past the top or bottom edge is not removed here.
        if (!(this.transform.position.x > MovementController.Rightmost()) && !(this.transform.position.x < MovementController.Leftmost()))
        {
            return;
        }
        Destroy(this.gameObject);
    }

    public virtual void OnTriggerEnter(Collider otherObject)
    {
        if (this.tag == "FriendlyLaser")
        {
            if (otherObject.gameObject.tag != "Player" && otherObject.gameObject.tag == "Asteroid")
            {
                // The two fragments get opposite vertical speeds: for example ran = 1.3 gives 1.3
                // to the first and -1.3 to the second.
                ran = UnityEngine.Random.RandomRange(0f, 2f);
                for (int x = 0; x < 2; ++x)
                {
                    Rigidbody fragment = (Rigidbody) Instantiate(smallAsteroid, this.transform.position, this.transform.rotation);
                    AsteroidController asteroidController = fragment.gameObject.GetComponent<AsteroidController>();
                    asteroidController.speedY = ran;
                    ran = -ran;
                }
                // A large asteroid is worth 1 point, a small one 2 and an EnemySpaceShip2 3; the
                // checks are separate ifs, but a collider has a single tag, so at most one branch
                // runs.
                SpaceshipController.score++;
                Destroy(this.gameObject);
                Destroy(otherObject.gameObject);
            }
            if (otherObject.gameObject.tag != "Player" && otherObject.gameObject.tag == "SmallAsteroid")
            {
                SpaceshipController.score += 2;
                Destroy(this.gameObject);
                Destroy(otherObject.gameObject);
            }
            if (otherObject.gameObject.tag != "Player" && otherObject.gameObject.tag == "EnemyLaser")
            {
                Destroy(this.gameObject);
                Destroy(otherObject.gameObject);
            }
            if (otherObject.gameObject.tag != "Player" && otherObject.gameObject.tag == "EnemySpaceShip1")
            {
                // SendMessage calls the named method on the hit object's components, so each enemy
                // tracks its own health.
                otherObject.transform.SendMessage("DecreaseHealth");
                Destroy(this.gameObject);
            }
            if (otherObject.gameObject.tag != "Player" && otherObject.gameObject.tag == "Boss1Right")
            {
                otherObject.transform.SendMessage("DecreaseWingsHealth");
                Destroy(this.gameObject);
            }
            if (otherObject.gameObject.tag != "Player" && otherObject.gameObject.tag == "Boss1Left")
            {
                otherObject.transform.SendMessage("DecreaseWingsHealth");
                Destroy(this.gameObject);
            }
            if (otherObject.gameObject.tag != "Player" && otherObject.gameObject.tag == "Boss1Mid")
            {
                otherObject.transform.SendMessage("DecreaseMiddleHealth");
                Destroy(this.gameObject);
            }
            if (otherObject.gameObject.tag != "Player" && otherObject.gameObject.tag == "EnemySpaceShip2")
            {
                SpaceshipController.score += 3;
                Destroy(otherObject.gameObject);
                Destroy(this.gameObject);
            }
            if (otherObject.gameObject.tag != "Player" && otherObject.gameObject.tag == "Boss2")
            {
                otherObject.transform.SendMessage("DecreaseBossHealth");
                Destroy(this.gameObject);
            }
        }
        // Enemy shots pass through EnemySpaceShip1 and react only to the Player; lives starts at 3
        // in SpaceshipController.Start, so the third hit loads GameOverScreen.
        if (this.tag == "EnemyLaser" && otherObject.gameObject.tag != "EnemySpaceShip1")
        {
            if (otherObject.gameObject.tag == "Player")
            {
                SpaceshipController.lives--;
                Destroy(this.gameObject);
                if (SpaceshipController.lives <= 0)
                {
                    Application.LoadLevel("GameOverScreen");
                }
            }
        }
    }
}
