/*
 * Each frame, drops an enemy bomb at this position with about a 1 in 99 chance.
 */
using UnityEngine;

[System.Serializable]
public class BossBombTriggerController:MonoBehaviour{
	public virtual void Start(){
	}
	public virtual void Update () {
		if(Random.Range(1.0f,100f)>99){
			Instantiate(MovementController.Enemybomb(), transform.position, transform.rotation);
		}
	}
}
