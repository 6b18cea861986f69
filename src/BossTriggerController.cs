/*
 * Each frame, fires an enemy laser from this position with about a 1 in 99 chance.
 */
using UnityEngine;

[System.Serializable]
public class BossTriggerController:MonoBehaviour{
	public virtual void Start(){
	}
	public virtual void Update () {
		if(Random.Range(1.0f,100f)>99){
			Instantiate(MovementController.Enemylaser(), transform.position, transform.rotation);
		}
	}
}
