/*
 * Moves an enemy ship straight left at speedX and removes it past the left, top or bottom edge. On
 * touching the Player-tagged object it takes one static life, destroys itself, and loads the
 * game-over scene at zero or below.
 */
using UnityEngine;

[System.Serializable]
public class EnemySpaceShip2Controller:MonoBehaviour{
	public SpaceshipController lives;
	public SpaceshipController score;
	public float speedX;

	public virtual void Start(){
		score = GameObject.FindGameObjectWithTag("Player").GetComponent<SpaceshipController>();
		lives = GameObject.FindGameObjectWithTag("Player").GetComponent<SpaceshipController>();
		// Passes the screen's world-space top y, bottom y, left x and right x to
		// MovementController.init, in that order, before any bounds check in Update runs.
		MovementController.init(Camera.main.ScreenToWorldPoint(new Vector3(0,Screen.height,0)).y, 
								Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).y, 
								Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x,
								Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x);
	}
	public virtual void Update () {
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
}
