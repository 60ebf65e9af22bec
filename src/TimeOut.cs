/*
 * Start is a coroutine that only waits 1.5 seconds, then ends.
 */
using UnityEngine;
using System.Collections;

public class TimeOut : MonoBehaviour {

	public IEnumerator Start () {

		yield return new WaitForSeconds (1.5f);

	}
}
