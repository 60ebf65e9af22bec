/*
 * Each frame it asks Unity to destroy its game object half a second later.
 */
using UnityEngine;
[System.Serializable]
public class OverTimeKillMe : MonoBehaviour{
	public virtual void  Update (){
		Destroy (gameObject, 0.5f);
	}
}
