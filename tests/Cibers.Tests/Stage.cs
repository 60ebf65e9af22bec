/*
 * Resets the host before each test, silences its log and seeds the random generator. Helpers build
 * objects, advance frames, send collision and trigger messages and clone prefabs. Test
 * parallelisation is off because every test shares the static game state and one host.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Base of the tests: a cleared stand-in scene, and the objects a level's scene would hold.</summary>
public abstract class Stage
{
	protected Stage()
	{
		Host.Reset();
		Host.Log = TextWriter.Null;
		// A fixed seed makes missions and spawns repeat, so exact values like z -49 hold.
		UnityEngine.Random.seed = 7;
	}

	protected static GameObject Make(string name, params Type[] components) => Levels.Make(name, components);

	/// <summary>
	/// T is put first so GetComponent(typeof(T)) returns the component that was just added.
	/// </summary>
	protected static T Make<T>(string name, params Type[] more) where T : Component =>
		(T)Make(name, more.Prepend(typeof(T)).ToArray()).GetComponent(typeof(T));

	protected static void Frames(int count, float seconds = 1 / 30f)
	{
		for (var i = 0; i < count; i++)
			Host.Frame(seconds);
	}

	/// <summary>Runs frames of the round, the spawn point and the explosion markers following their parents (Round.Follow).</summary>
	protected static void Step(Round round, int count, float seconds = 1 / 30f)
	{
		for (var i = 0; i < count; i++)
		{
			// Follow runs before each frame so the spawn point and explosion markers are in place
			// when the frame's code reads them.
			round.Follow();
			Host.Frame(seconds);
		}
	}

	protected static Round Level(int nivel)
	{
		MainControl.NIVEL = nivel;
		return new Round();
	}

	protected static GameObject Find(string name) => GameObject.Find(name);

	/// <summary>
	/// Hit wraps the other object in a Collision. Touch sends its collider with OnTriggerEnter
	/// unless another message is named.
	/// </summary>
	protected static void Hit(GameObject target, GameObject by) => target.SendMessage("OnCollisionEnter", new Collision(by));

	protected static void Touch(GameObject target, GameObject by, string message = "OnTriggerEnter") => target.SendMessage(message, by.GetComponent<Collider>());

	/// <summary>
	/// Copies always appear at (-20, 10, -50) with no rotation.
	/// </summary>
	protected static GameObject Copy(GameObject prefab) => (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(-20, 10, -50), Quaternion.identity);

	protected static Drawn Drew(string text) => Host.Drawn.First(d => d.text == text);
}
