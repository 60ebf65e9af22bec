/*
 * Holds a static VALOR left at its default 0, and spins at 20 degrees per second while
 * MueveNave.BigBossEnabled is true.
 */
using System;
using UnityEngine;

[Serializable]
public class ValorNulo : MonoBehaviour
{
    public static int VALOR;

    public virtual void Update()
    {
        if (MueveNave.BigBossEnabled)
        {
            this.transform.Rotate(0f, 0f, Time.deltaTime * 20f);
        }
    }
}
