/*
 * Spawns one wave: numberOfAsteroids rounds, 3 seconds apart, each placing one asteroid and one
 * ship type beyond the right screen edge, then the first boss at (16, 0, 5). The ship type is
 * picked once at start from the SpaceShip array.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyGeneratorController:MonoBehaviour{
	public int numberOfAsteroids;
	public Rigidbody asteroidPrefab;

	public int numberOfSpaceships;
	public Rigidbody spaceshipPrefab;
	public Rigidbody boss1prefab;
	public Rigidbody RandomSpaceShip;
	public Rigidbody[] SpaceShip = new Rigidbody[1];
	public int RandomSpaceShipSelect;
	public int[] spawn=new int[2];
	
	public virtual void Update () {
    }

	public virtual IEnumerator Start () {
		spawn[0]=51;
		spawn[1]=49;
		// Integer Range excludes its maximum, so this yields an index from 0 to Length-1; the
		// choice holds for the whole wave.
		RandomSpaceShipSelect=Random.Range(0,SpaceShip.Length);
		RandomSpaceShip=SpaceShip[RandomSpaceShipSelect];
		yield return StartCoroutine(generateEnemies());
	}
	
	public virtual IEnumerator generateEnemies() {
		float randomX;
		float randomY;
		float randomX2;
		float randomY2;
		int rnd = 0;
		// Only the last draw is kept, so rnd is 51 or 49: with Rightmost 10, x falls in 20 to 61
		// or 20 to 59.
		for(int i=0; i<spawn.Length; i++){
			rnd=spawn[Random.Range(0,spawn.Length)];
		}
		for (int i = 0; i < numberOfAsteroids; i ++) {
	
			randomX = Random.Range(MovementController.Rightmost()+10, MovementController.Rightmost()+rnd);
			randomY = Random.Range(MovementController.Bottommost(), MovementController.Topmost());
			randomX2 = Random.Range(MovementController.Rightmost()+10, MovementController.Rightmost()+rnd);
			randomY2 = Random.Range(MovementController.Bottommost(), MovementController.Topmost());
	

			yield return new WaitForSeconds(3);
			Instantiate(RandomSpaceShip, new Vector3(randomX, randomY, 5), Quaternion.identity);
			Instantiate(asteroidPrefab, new Vector3(randomX2, randomY2, 5), Quaternion.identity);
			
		}
		Instantiate(boss1prefab, new Vector3(16, 0, 5), Quaternion.identity);
	}
}
