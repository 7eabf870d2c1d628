// A stand-in for Unity: objects, components and transforms, as far as the game's scripts call them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) => !(o is null) && !o.destroyed;
		/// <summary>A destroyed object equals null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override string ToString() => name;

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject, copy = source.Copy(null);
			// Unity's clone keeps the original's active state; here every copy is switched on, so
			// the inactive templates give active clones.
			copy.SetActive(true);
			return original is GameObject ? copy as T : copy.components[source.components.IndexOf(original as Component)] as T;
		}

		public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((obj, Time.time + t));

		public static T[] FindObjectsOfType<T>() where T : Object => GameObject.all.Where(g => g.active).SelectMany(g => g.components).OfType<T>().ToArray();

		internal virtual void Remove() => destroyed = true;
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public Transform transform;
		/// <summary>
		/// Any string is taken as a tag here, while Unity throws for a tag not defined in the
		/// project.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			all.Add(this);
		}

		internal bool active => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.active);
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T GetComponentInChildren<T>() where T : Component =>
			GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		public T GetComponentInParent<T>() where T : Component => GetComponent<T>() ?? transform.parent?.gameObject.GetComponentInParent<T>();

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name + "(Clone)") { tag = tag, activeSelf = activeSelf };
			Transform t = copy.transform;
			t.parent = parent;
			(t.localPosition, t.localRotation, t.localScale) = (transform.localPosition, transform.localRotation, transform.localScale);
			copy.components.AddRange(components.Select(c => c.Clone(copy)));
			foreach (Transform child in transform.children)
				child.gameObject.Copy(t);
			return copy;
		}

		internal override void Remove()
		{
			destroyed = true;
			all.Remove(this);
			components.ForEach(c => c.destroyed = true);
			transform.children.ForEach(c => c.gameObject.Remove());
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
		public T GetComponentInParent<T>() where T : Component => gameObject.GetComponentInParent<T>();

		internal Component Clone(GameObject owner)
		{
			// MemberwiseClone copies reference fields as they are, so a field pointing into the
			// copied hierarchy still points at the original. Unity's Instantiate remaps such
			// references to the clone's own objects.
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class MonoBehaviour : Component { }

	public class Camera : Component
	{
		public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera");
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting it keeps the local values.</summary>
		public Transform parent
		{
			get => parentTransform;
			// Unity's parent setter keeps the world position by default and changes the local
			// values instead.
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.TransformPoint(localPosition);
			set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}
		public Vector3 forward => rotation * Vector3.forward;

		Vector3 TransformPoint(Vector3 p)
		{
			p = localRotation * Vector3.Scale(localScale, p) + localPosition;
			return parent == null ? p : parent.TransformPoint(p);
		}
		Vector3 InverseTransformPoint(Vector3 p)
		{
			p = Quaternion.Inverse(localRotation) * ((parent == null ? p : parent.InverseTransformPoint(p)) - localPosition);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		public void Translate(Vector3 translation) => position += rotation * translation;

		public void LookAt(Transform target)
		{
			Vector3 d = (target.position - position).normalized;
			rotation = Quaternion.Euler(-System.MathF.Asin(d.y) * 180 / Mathf.PI, System.MathF.Atan2(d.x, d.z) * 180 / Mathf.PI, 0);
		}
	}
}
