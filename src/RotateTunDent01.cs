/*
 * Spins the object about its local z axis at 90 degrees per second.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateTunDent01 : MonoBehaviour
{
    public virtual void Update()
    {
        this.transform.Rotate(0f, 0f, Time.deltaTime * 90f);
    }
}
