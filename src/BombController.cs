/*
 * Moves a bomb left at a fixed 15 world units per second and removes it once it leaves any screen
 * edge. When it meets the Player-tagged object it costs three of the shared static lives and loads
 * the game-over scene at zero or below.
 */
using UnityEngine;

[System.Serializable]
public class BombController:MonoBehaviour{
	public SpaceshipController lives;

	public virtual void Start(){
		lives = GameObject.FindGameObjectWithTag("Player").GetComponent<SpaceshipController>();
	}
	public virtual void Update () {
		transform.Translate(Vector3.left*15*Time.deltaTime, Space.World);

		if(transform.position.x < MovementController.Leftmost()) {
			Destroy(gameObject);
		}
		if(transform.position.x > MovementController.Rightmost()) {
			Destroy(gameObject);
		}
		if(transform.position.y>MovementController.Topmost())
			Destroy(gameObject);
		if(transform.position.y<MovementController.Bottommost())
			Destroy(gameObject);
	}

	public virtual void OnTriggerEnter (Collider otherObject) {
		if (tag == "Bomb" && otherObject.gameObject.tag != "Boss1Mid" && otherObject.gameObject.tag != "Boss1TMid" && otherObject.gameObject.tag != "Boss2M" && otherObject.gameObject.tag != "Boss2R" && otherObject.gameObject.tag != "Boss2L"&&  otherObject.gameObject.tag == "Player") {
			// The bomb itself is not destroyed here; for example, 2 lives become -1, which
			// triggers game over.
			SpaceshipController.lives = SpaceshipController.lives - 3;
			
			if(SpaceshipController.lives <= 0) {
				Application.LoadLevel("GameOverScreen");	
			}
		}
	}
}
