/*
 * Moves a hazard by speedX to the left and speedY upward while spinning it, and removes it once it
 * passes the left, top or bottom edge. On touching the Player-tagged object it takes one of the
 * shared static lives, removes itself, and loads the game-over scene when lives reach zero or
 * below.
 */
using UnityEngine;

[System.Serializable]
public class AsteroidController:MonoBehaviour{
	public float rotationSpeed;
	public float speedX;
	public float speedY;
	public SpaceshipController lives;

	public virtual void Start(){
		lives = GameObject.FindGameObjectWithTag("Player").GetComponent<SpaceshipController>();
		MovementController.init(Camera.main.ScreenToWorldPoint(new Vector3(0,Screen.height,0)).y, 
								Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).y, 
								Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x,
								Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x);
	}
	public virtual void Update () {
		// There is no right-edge check, so objects spawned beyond the right edge can drift in;
		// Destroy takes effect after this frame, so the moves below still run.
		if(transform.position.x<MovementController.Leftmost())
			Destroy(gameObject);
		if(transform.position.y>MovementController.Topmost())
			Destroy(gameObject);
		if(transform.position.y<MovementController.Bottommost())
			Destroy(gameObject);
		transform.Rotate(Vector3.forward*rotationSpeed*Time.deltaTime);
		// World space keeps the drift direction fixed while the object spins.
		transform.Translate(Vector3.left*speedX*Time.deltaTime, Space.World);
		transform.Translate(Vector3.up*speedY*Time.deltaTime, Space.World);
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
