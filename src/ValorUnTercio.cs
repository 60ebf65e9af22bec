/*
 * Holds a static VALOR of 1 and spins at 20 degrees per second while MueveNave.BigBossEnabled is
 * true.
 */
using System;
using UnityEngine;

[Serializable]
public class ValorUnTercio : MonoBehaviour
{
    public static int VALOR = 1;

    public virtual void Update()
    {
        if (MueveNave.BigBossEnabled)
        {
            this.transform.Rotate(0f, 0f, Time.deltaTime * 20f);
        }
    }
}
