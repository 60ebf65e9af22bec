/*
 * While MueveNave.BigBossEnabled is off, each frame schedules its game object's destruction 15
 * seconds later.
 */
using UnityEngine;
[System.Serializable]
public class OverTimeKillAsteroid : MonoBehaviour{
	
	public virtual void  Update (){
		if(!MueveNave.BigBossEnabled)
			Destroy (gameObject, 15);
	}
}
