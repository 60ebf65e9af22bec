/*
 * When the scene starts, waits tiempo seconds of scaled game time, then loads the level named by
 * myLevel.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class loading : MonoBehaviour
{
    public int tiempo;

    public string myLevel;

    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(tiempo);
        Application.LoadLevel(myLevel);
    }
}
