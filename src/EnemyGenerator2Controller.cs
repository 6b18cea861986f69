/*
 * Spawns the waves as one coroutine: numberOfAsteroids rounds of a spaceship and an asteroid every
 * 3 seconds, then the first boss, then 20 rounds that add a second enemy ship, then the second
 * boss. Spawn points lie 10 to 50 units beyond the right screen edge, at a random height and at z
 * 5.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyGenerator2Controller:MonoBehaviour{
	public int numberOfAsteroids;
	public Rigidbody asteroidPrefab;

	public int numberOfSpaceships;
	public Rigidbody spaceshipPrefab;

	public Rigidbody boss1prefab;
	public Rigidbody enemySpaceShip2Prefab;
	public Rigidbody boss2prefab;

	public virtual void Update () {
	    
	}

	public virtual IEnumerator Start () {
		// Start runs as a coroutine and waits for the whole spawn sequence.
		yield return StartCoroutine(generateEnemies());
	}
	
	public virtual IEnumerator generateEnemies() {
		float randomX;
		float randomY;
		float randomX2;
		float randomY2;

		for (int i = 0; i < numberOfAsteroids; i ++) {	
	
			randomX = Random.Range(MovementController.Rightmost()+10, MovementController.Rightmost()+50);
			randomY = Random.Range(MovementController.Bottommost(), MovementController.Topmost());
			randomX2 = Random.Range(MovementController.Rightmost()+10, MovementController.Rightmost()+50);
			randomY2 = Random.Range(MovementController.Bottommost(), MovementController.Topmost());
	

			yield return new WaitForSeconds(3);
			Instantiate(spaceshipPrefab, new Vector3(randomX, randomY, 5), Quaternion.identity);
			Instantiate(asteroidPrefab, new Vector3(randomX2, randomY2, 5), Quaternion.identity);
			
		}

		// With numberOfAsteroids 10, boss 1 appears right after the tenth pair, about 30 seconds
		// in; there is no wait for it to be defeated.
		Instantiate(boss1prefab, new Vector3(16, 0, 5), Quaternion.identity);

		for (int j = 0; j < 20; j ++) {	
		    randomX = Random.Range(MovementController.Rightmost()+10, MovementController.Rightmost()+50);
			randomY = Random.Range(MovementController.Bottommost(), MovementController.Topmost());
			randomX2 = Random.Range(MovementController.Rightmost()+10, MovementController.Rightmost()+50);
			randomY2 = Random.Range(MovementController.Bottommost(), MovementController.Topmost());
	

			yield return new WaitForSeconds(3);
				Instantiate(spaceshipPrefab, new Vector3(randomX, randomY, 5), Quaternion.identity);
				Instantiate(asteroidPrefab, new Vector3(randomX2, randomY2, 5), Quaternion.identity);
				// The second ship shares the asteroid's position.
				Instantiate(enemySpaceShip2Prefab, new Vector3(randomX2, randomY2, 5), Quaternion.identity);
		}
		// Boss 2 appears about 60 seconds after boss 1, at the same point.
		Instantiate(boss2prefab, new Vector3(16, 0, 5), Quaternion.identity);
	}
}
