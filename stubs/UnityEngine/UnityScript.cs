// Stand-in for UnityScript's runtime library (UnityScript.Lang), written for this project with only
// the members that the scripts call. It is not UnityScript.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items;

		public Array(params object[] items) { this.items = new List<object>(items); }

		public static implicit operator Array(System.Array a)
		{
			var items = new object[a.Length];
			a.CopyTo(items, 0);
			return new Array(items);
		}

		public object this[int index] { get => items[index]; set => items[index] = value; }
		public int length => items.Count;
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value) => int.Parse(value);
		public static int parseInt(int value) => value;
	}

	public static class UnityRuntimeServices
	{
		/// <summary>
		/// Only public properties are read in this stub, unlike UnityScript's runtime, which also
		/// reads fields; any other name throws.
		/// </summary>
		public static object GetProperty(object target, string name) => target.GetType().GetProperty(name).GetValue(target);

		public static object Invoke(object target, string name, object[] args, Type scriptBaseType) =>
			target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public, null, Type.GetTypeArray(args), null).Invoke(target, args);
	}
}
