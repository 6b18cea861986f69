/*
 * Drives the second boss: it creeps in from the right at 1 unit per second until x is 9 or less,
 * then sweeps between y 8 and -8 at 15 units per second. After 50 DecreaseBossHealth calls it adds
 * 100 to the static score, removes itself and the Boss2-tagged parts, and loads GamePassed from
 * LevelTwo.
 */
using UnityEngine;

[System.Serializable]
public class Boss2Controller:MonoBehaviour{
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
		health = 50;
	}

	public virtual void Update(){
		if(transform.position.x > 9) {
			// Spawned at x 16, the boss finishes its entry after about 7 seconds at this fixed
			// speed.
			transform.Translate(Vector3.left*1*Time.deltaTime, Space.World);	
		}
		else if(direction == 0) {
			transform.Translate(Vector3.up*15*Time.deltaTime, Space.World);	
			if(transform.position.y >= 8) {
				direction = 1;
			}
		}
		else {
			transform.Translate(Vector3.down*15*Time.deltaTime, Space.World);
			if(transform.position.y <= -8) {
				direction = 0;
			}
		}
	}

	public virtual void DecreaseBossHealth() {
		health--;
		if(health == 0) {
			SpaceshipController.score+=100;
			Destroy(gameObject);
			Destroy(GameObject.FindGameObjectWithTag("Boss2"));
			Destroy(GameObject.FindGameObjectWithTag("Boss2R"));
			Destroy(GameObject.FindGameObjectWithTag("Boss2L"));
			Destroy(GameObject.FindGameObjectWithTag("Boss2M"));
			if(Application.loadedLevelName=="LevelTwo"){
					Application.LoadLevel("GamePassed");
			}
		}
	}
}
