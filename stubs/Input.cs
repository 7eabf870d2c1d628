// A stand-in for Unity: input, cursor, time, logging and attributes; the host sets what is held each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		public static readonly HashSet<string> held = new HashSet<string>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> heldBefore = new HashSet<string>();

		/// <summary>
		/// A button, key or axis name that was never set gives false or 0 here, while Unity throws
		/// an ArgumentException for a name not set up in its input settings.
		/// </summary>
		public static bool GetButton(string buttonName) => held.Contains(buttonName);
		public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
		/// <summary>True only in the first frame the key is held.</summary>
		public static bool GetKeyDown(KeyCode key) => GetKey(key) && !heldBefore.Contains(key.ToString());
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

		internal static void EndFrame()
		{
			heldBefore.Clear();
			heldBefore.UnionWith(held);
		}
	}

	public enum KeyCode { Alpha1, Alpha3, Alpha6, Alpha7, Alpha8, BackQuote, E, X }

	public enum CursorLockMode { None, Locked }

	public static class Cursor
	{
		public static bool visible = true;
		public static CursorLockMode lockState;
	}

	public static class Time
	{
		public static float time, deltaTime = 0.02f, timeScale = 1;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public class SerializeField : Attribute { }

	public class RangeAttribute : Attribute
	{
		/// <summary>
		/// The bounds are dropped here; Unity keeps them in the attribute's min and max fields.
		/// </summary>
		public RangeAttribute(float min, float max) { }
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public float fillAmount;
	}

	public class Text : Component
	{
		public string text;
	}
}
