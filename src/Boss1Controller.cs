/*
 * Drives the first boss: it slides in from the right until x is 9 or less, then bounces vertically
 * between y 8 and -8. Each DecreaseMiddleHealth call removes one of 20 health points, and the
 * twentieth adds 10 to the static score, removes the boss and its tagged parts, and moves from
 * LevelOne to LevelTwo.
 */
using UnityEngine;

[System.Serializable]
public class Boss1Controller:MonoBehaviour{
	public int speedX;
	public int direction;
	public int health;
	public SpaceshipController score;
	public SpaceshipController lives;

	public virtual void Start(){
		score = GameObject.FindGameObjectWithTag("Player").GetComponent<SpaceshipController>();
		lives = GameObject.FindGameObjectWithTag("Player").GetComponent<SpaceshipController>();

		MovementController.init(Camera.main.ScreenToWorldPoint(new Vector3(0,Screen.height,0)).y, 
								Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).y, 
								Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x,
								Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x);

		direction = 0;
		health = 20;
	}

	public virtual void Update(){
		// Entry phase: spawned at x 16 with speedX 5, the boss reaches x 9 after 1.4 seconds.
		if(transform.position.x > 9) {
			transform.Translate(Vector3.left*speedX*Time.deltaTime, Space.World);	
		}
		else if(direction == 0) {
			transform.Translate(Vector3.up*speedX*Time.deltaTime, Space.World);	
			// direction 0 means up and 1 means down; the flip happens on the first frame at or
			// past the limit, so the boss can overshoot by one frame's step.
			if(transform.position.y >= 8) {
				direction = 1;
			}
		}
		else {
			transform.Translate(Vector3.down*speedX*Time.deltaTime, Space.World);
			if(transform.position.y <= -8) {
				direction = 0;
			}
		}
	}

	public virtual void DecreaseMiddleHealth() {
		health--;
			if(health == 0) {
			
				SpaceshipController.score+=10;
				Destroy(gameObject);
				Destroy(GameObject.FindGameObjectWithTag("Boss1TMid"));
				Destroy(GameObject.FindGameObjectWithTag("Boss1TRight"));
				Destroy(GameObject.FindGameObjectWithTag("Boss1TLeft"));
				Destroy(GameObject.FindGameObjectWithTag("Boss1Right"));
				Destroy(GameObject.FindGameObjectWithTag("Boss1Left"));
				if(Application.loadedLevelName=="LevelOne"){
					Application.LoadLevel("LevelTwo");
			}
		}
	}
}
