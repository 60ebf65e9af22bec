/*
 * Declares an empty serializable class listed under the camera-control component menu.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[AddComponentMenu("Camera-Control/Mouse Orbit")]
[Serializable]
public class MouseOrbit
{
}
