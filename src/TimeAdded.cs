/*
 * A clock pickup. Once the ship overlaps it, it adds 65 seconds to TimerControl.startTime, flags
 * the clock as taken and destroys itself. Fireballs hitting it are destroyed.
 */
using UnityEngine;

public class TimeAdded : MonoBehaviour {

	public void OnCollisionEnter(Collision collision)
	{
		switch (collision.gameObject.tag) 
		{
				case "fireBall":
					Destroy(collision.gameObject);
					break;
		}
	}

	public void OnTriggerStay(Collider other)
 	{
		switch (other.gameObject.tag) 
		{
				
				case "nave":
				PlaySound.sonidoNumero = 40;
				TimerControl.startTime += 65;
				TimerControl.tomoReloj = true;
				Destroy(this.gameObject);
				break;
		}
	}
}
