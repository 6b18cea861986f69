/*
 * An enemy ship with 5 health that flies left at speedX, fires an enemy laser about once per 99
 * frames, and is removed past the left, top or bottom edge. The fifth DecreaseHealth call adds 2
 * to the static score and destroys the ship; touching the Player-tagged object costs one static
 * life and may end the game.
 */
using UnityEngine;

[System.Serializable]
public class EnemySpaceshipController:MonoBehaviour{
	public float speedX;
	public SpaceshipController lives;
	public int health;
	public SpaceshipController score;

	public virtual void Start(){
		score = GameObject.FindGameObjectWithTag("Player").GetComponent<SpaceshipController>();
		lives = GameObject.FindGameObjectWithTag("Player").GetComponent<SpaceshipController>();
		MovementController.init(Camera.main.ScreenToWorldPoint(new Vector3(0,Screen.height,0)).y, 
								Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).y, 
								Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x,
								Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x);
		health = 5;
	}

	public virtual void Update () {
		// Firing comes before the edge checks, so a ship can still fire on the frame it is
		// destroyed.
		if(Random.Range(1.0f,100f)>99){
			Instantiate(MovementController.Enemylaser(), transform.position, transform.rotation);
		}
		if(transform.position.x<MovementController.Leftmost())
			Destroy(gameObject);
		if(transform.position.y>MovementController.Topmost())
			Destroy(gameObject);
		if(transform.position.y<MovementController.Bottommost())
			Destroy(gameObject);	
		transform.Translate(Vector3.left*speedX*Time.deltaTime, Space.World);

	}

		public virtual void OnTriggerEnter (Collider otherObject) {
		if (otherObject.gameObject.tag == "Player") {
			SpaceshipController.lives--;
			Destroy(gameObject);
			if(SpaceshipController.lives<=0){
				Application.LoadLevel("GameOverScreen");	
			}
		}
	}
	public virtual void DecreaseHealth() {
		health--;
		if(health == 0) {
			SpaceshipController.score+=2;
			Destroy(gameObject);
		}
	}
}
