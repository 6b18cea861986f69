/*
 * A boss wing part with 10 health: each DecreaseWingsHealth call removes a point, and at zero it
 * adds 10 to the static score and removes itself plus the objects tagged Boss1TRight and
 * Boss1TLeft. Touching the Player-tagged object costs one static life and destroys the wing.
 */
using UnityEngine;

[System.Serializable]
public class Boss1WingsController:MonoBehaviour{
	public int health;
	public SpaceshipController score;
	public SpaceshipController lives;
	public Collider otherObject;
	public virtual void Start(){
		score = GameObject.FindGameObjectWithTag("Player").GetComponent<SpaceshipController>();
		lives = GameObject.FindGameObjectWithTag("Player").GetComponent<SpaceshipController>();

		MovementController.init(Camera.main.ScreenToWorldPoint(new Vector3(0,Screen.height,0)).y, 
								Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).y, 
								Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x,
								Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x);

		health = 10;
	}

	public virtual void Update () {	
	}

	public virtual void OnTriggerEnter (Collider otherObject) {
		if (otherObject.gameObject.tag == "Player") {
			SpaceshipController.lives--;
			Destroy(gameObject);
			// Game over loads only when lives equal exactly 0.
			if(SpaceshipController.lives == 0){
				Application.LoadLevel("GameOverScreen");		
			}
		}
	}
	
	public virtual void DecreaseWingsHealth() {
		health--;
		if(health == 0) {
			SpaceshipController.score+=10;
			Destroy(gameObject);
			Destroy(GameObject.FindGameObjectWithTag("Boss1TRight"));
			Destroy(GameObject.FindGameObjectWithTag("Boss1TLeft"));
		}
	}
}
