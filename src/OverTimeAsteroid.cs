/*
 * Each frame it asks Unity to destroy its game object 0.2 seconds later.
 */
using UnityEngine;
[System.Serializable]
public class OverTimeAsteroid : MonoBehaviour{
	public virtual void  Update (){
		Destroy (gameObject, 0.2f);
	}
}
