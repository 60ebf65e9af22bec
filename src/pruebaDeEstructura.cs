/*
 * Declares a component with no fields or behavior of its own.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class pruebaDeEstructura : MonoBehaviour
{
}
