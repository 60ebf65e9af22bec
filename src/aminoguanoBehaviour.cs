/*
 * Component whose only member, Update, is empty, so it does nothing.
 */
using UnityEngine;

[System.Serializable]
public class aminoguanoBehaviour : MonoBehaviour
{
	public virtual void Update()
	{
	}
}
