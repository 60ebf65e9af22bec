/*
 * Holds a static VALOR of 2 and, while MueveNave.BigBossEnabled is true, spins at 20 degrees per
 * second.
 */
using System;
using UnityEngine;

[Serializable]
public class ValorDosTercios : MonoBehaviour
{
    public static int VALOR = 2;

    public virtual void Update()
    {
        if (MueveNave.BigBossEnabled)
        {
            this.transform.Rotate(0f, 0f, Time.deltaTime * 20f);
        }
    }
}
