// A stand-in for Unity: the frame loop, the engine's part, which the host calls once a frame.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();

		/// <summary>Awake, then Start, where not yet run; FixedUpdate and Update; the animators; the destroys due.</summary>
		public static void Frame()
		{
			Time.time += Time.deltaTime;
			var scripts = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (var script in scripts.Where(s => !s.awoken))
			{
				script.awoken = true;
				Call(script, "Awake");
			}
			foreach (var script in scripts.Where(s => !s.started))
			{
				script.started = true;
				Call(script, "Start");
			}
			foreach (string method in new[] { "FixedUpdate", "Update" })
				foreach (var script in scripts.Where(s => !s.destroyed && s.gameObject.active))
					Call(script, method);
			foreach (Animator animator in Object.FindObjectsOfType<Animator>())
				animator.Apply();
			foreach (var due in destroys.Where(d => d.time <= Time.time).ToList())
			{
				destroys.Remove(due);
				due.obj.Remove();
			}
			Input.EndFrame();
		}

		public static void Clear()
		{
			GameObject.all.Clear();
			destroys.Clear();
			(Time.time, Time.deltaTime, Time.timeScale) = (0, 0.02f, 1);
			Input.held.Clear();
			Input.axes.Clear();
			Input.EndFrame();
			(Cursor.visible, Cursor.lockState) = (true, CursorLockMode.None);
		}

		/// <summary>The scripts' methods are private, so they are called by name, as Unity does.</summary>
		static void Call(Component script, string method) =>
			script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, System.Type.EmptyTypes)?.Invoke(script, null);
	}
}
