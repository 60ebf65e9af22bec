/*
 * Flies the player craft. Each frame Horizontal input yaws the craft, Vertical input pitches it
 * within limits, and with no input it eases back toward level. Jump fires a bullet from the spawn
 * point, position is clamped to a box, and the craft moves forward unless the big-boss flag is
 * set. The static score shown in OnGUI is shared with other classes.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class PlaneBehaviour : MonoBehaviour{
	public Transform bullitPrefab;
	public static float speed = 13;
	public float  turnSpeed = 45;
	
	public float  climbSpeed = 5; 
	public float  climbLimit = 40; 
	public float  diveSpeed = 5; 
	public float  diveLimit = 320;
	public float  topLimit = 25;
	public float  bottomLimit = 1;
	public float  leftLimit = -10;
	public float  rightLimit = -28;
	
	public static int  score;
	public static int  Juego;
	public static int  Nivel;
	public static int  tipoBala;
	public static int ComboPlaneta;
	public static int ComboAsteroide;
	
	
	private Quaternion defaultTilt;
	
	public virtual void  Start (){
		Time.timeScale=1;
	
	}
	public virtual void  OnGUI (){
		GameObject score= GameObject.Find("scoreP");
		score.guiText.text=" PUNTOS : "+PlaneBehaviour.score;
	}
	// Update is called once per frame
	public virtual void  Update (){
		
		// The target for easing back keeps the quaternion's y and w and zeroes x and z; the Slerp
		// at 710 uses it when no axis input is present.
		defaultTilt = transform.rotation;
		defaultTilt.x=0;
		defaultTilt.z=0;
		if(Input.GetAxis ("Horizontal") > 0){
			transform.eulerAngles =  new Vector3(transform.eulerAngles.x,transform.eulerAngles.y + turnSpeed * Time.deltaTime,transform.eulerAngles.z);
		}
		if(Input.GetAxis ("Horizontal") < 0){
			transform.eulerAngles =  new Vector3(transform.eulerAngles.x,transform.eulerAngles.y - turnSpeed * Time.deltaTime,transform.eulerAngles.z);
		}
	
		// limite up
		if(Input.GetAxis ("Vertical") < 0){
			// Euler x runs 0 to 360, so this lets pitch rise until 40 while values above 275 still
			// climb toward 360; each second adds climbSpeed*5 = 25 degrees.
			if (transform.eulerAngles.x < climbLimit || (275 < transform.eulerAngles.x))
				transform.eulerAngles =  new Vector3(transform.eulerAngles.x+climbSpeed*5 * Time.deltaTime,transform.eulerAngles.y,transform.eulerAngles.z);
		}
	//   limite down
		if(Input.GetAxis ("Vertical") > 0){
			// Pitch falls freely below 275, wrapping from 0 to 359, and stops at 320, so the dive
			// is bounded at 40 degrees the other way.
			if ( transform.eulerAngles.x > diveLimit || (transform.eulerAngles.x < 275))
				transform.eulerAngles =  new Vector3(transform.eulerAngles.x-diveSpeed*5 * Time.deltaTime,transform.eulerAngles.y,transform.eulerAngles.z);
		}
		
		if(Input.GetAxis ("Vertical") == 0 && Input.GetAxis ("Horizontal") == 0 ) {
			transform.rotation = Quaternion.Slerp( transform.rotation, defaultTilt, 5 * Time.deltaTime);
		}
		
		// A timeScale of 0 means paused, so no shot fires then; the bullet spawns at the spawn
		// point and gets 15000 force along the craft's forward.
		if(Input.GetButtonDown("Jump") && (Time.timeScale != 0)){
			
			// BlaSTER
			Transform bullit = (Transform)Instantiate(bullitPrefab,GameObject.Find("spawnPoint").transform.position,transform.rotation);
			bullit.rigidbody.AddForce(transform.forward * 15000);
		}
		// Keeps y within 1 to 25; x below is kept within -28 to -10, with rightLimit as the lower
		// bound.
		if(transform.position.y < bottomLimit ){
			transform.position = new Vector3(transform.position.x,bottomLimit,transform.position.z);
		}
		if(transform.position.y > topLimit ){
			transform.position = new Vector3(transform.position.x,topLimit,transform.position.z);
		}
		if(transform.position.x < rightLimit ){
			transform.position = new Vector3(rightLimit,transform.position.y,transform.position.z);
		}
		if(transform.position.x > leftLimit ){
			transform.position = new Vector3(leftLimit,transform.position.y,transform.position.z);
		}
		// Forward speed is 3 * 13 = 39 units per second along local z.
		if(!instantiateBinbox.bigBossEnabled)
			transform.Translate (0, 0, 3*speed * Time.deltaTime);
	}
}
