/*
 * Each frame outside the big-boss stage, it compares the z of the spawn point with the z of a
 * named object chosen by its own tag, and destroys its own game object when that object lies more
 * than 5 units above the spawn point.
 */
using UnityEngine;
[System.Serializable]
public class OverTimeKillMadness : MonoBehaviour{
	
	public int  positionObject;
	public int  positionNave;
	
	
	public virtual void  Update (){
		if(!MueveNave.BigBossEnabled)
		{
			positionNave= (int) GameObject.Find("spawnPoint").transform.position.z;
			posicionMalo();
		}
	}
	
	public virtual void  posicionMalo (){
		string nombreMalo="";
		string tag= gameObject.tag;
		switch(tag)
		{
		case "aminowuana":
			nombreMalo="explosionMalo1";
			break;
		case "cuboEnojado":
			nombreMalo="explosionMalo2";
			break;
		case "minaGira":
			nombreMalo="explosionMalo3";
			break;
		case "planchaHos":
			nombreMalo="explosionMalo4";
			break;
		case "sombreroGira":
			nombreMalo="explosionMalo5";
			break;
		}
		// Example: named object at z -500 and spawn point at -510 gives -505 > -510, so the object
		// is destroyed.
		positionObject= (int) GameObject.Find(nombreMalo).transform.position.z;
		
		if((positionObject-5)>positionNave  )
			Destroy (gameObject);
	}
}
