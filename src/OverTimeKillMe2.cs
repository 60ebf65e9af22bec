/*
 * On each collision, adds points to the static PlaneBehaviour.score according to the other
 * object's tag, or takes one life from HealthControl.LIVES when that tag is "nave".
 */
using UnityEngine;

[System.Serializable]
public class OverTimeKillMe2 : MonoBehaviour{
	public float timeOver;
	public Transform colisionPrefab;
	public int timeOut;
	public OverTimeKillMe2 (){
		float timeVariable=0.1f;
		timeOver = 1.5f;
		// Casting 0.1 to int truncates it, so timeOut starts at 0.
		timeOut=(int)timeVariable;
	}
	public virtual void  OnCollisionEnter (Collision collision){
		float puntuacion=0;
		string nombrePuntuacion= collision.gameObject.tag;		
		Debug.Log(" \t\t\t\t\t\t\t\t\t object Name "+nombrePuntuacion);
		
		switch(nombrePuntuacion)
		{
			case "cubePointTag":
				puntuacion=1;
			break;
			
			case "cylinderPointTag":
				puntuacion=2;
			break;
			
			case "spherePointTag":
				puntuacion=3;
			break;
			
			case "capsulePointTag":
				puntuacion=5;
			break;
			
			case "fireBall":
				puntuacion=50;
				Debug.Log(" \t\t\t\t\t\t\t\t\t\t\t\t ok");
			break;
			
			case "nave":
				HealthControl.LIVES--;
			break;
		}
		// Tags not listed, and "nave", add 0 points; the float sum is cast back to the int score.
		PlaneBehaviour.score= (int)(PlaneBehaviour.score+puntuacion);
	
	}
	public virtual void  Update (){
		
	}
}
