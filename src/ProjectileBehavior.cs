using UnityEngine;

public class ProjectileBehavior : MonoBehaviour {

	
	public float speed = 1;
	
	// Update is called once per frame
	public void Update () 
	{
		Destroy(gameObject,speed);
	}
}
