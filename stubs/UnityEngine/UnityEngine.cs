// A plain stand-in for the Unity engine, which can't run here: only the types and members that the
// scripts call, and the engine's own part (the scene, the frame loop, plain box physics, messages,
// coroutines and scene reload). No drawing, rotation or parents moving children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public record struct Color(float r, float g, float b)
	{
		public static Color white => new Color(1, 1, 1);
		public static Color red => new Color(1, 0, 0);
		public static Color green => new Color(0, 1, 0);
		public static Color blue => new Color(0, 0, 1);
		public static Color yellow => new Color(1, 1, 0);
	}

	public enum KeyCode { Space, A, D, S, W }

	public static class Input
	{
		internal static HashSet<string> held = new HashSet<string>(), last = held;
		public static bool GetKey(KeyCode key) => held.Contains(key.ToString().ToLower());
		public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLower());
		public static bool GetKeyDown(string key) => held.Contains(key) && !last.Contains(key);
		// Only "Vertical" is asked for: +1 for W, -1 for S.
		public static float GetAxis(string axis) => (GetKey(KeyCode.W) ? 1 : 0) - (GetKey(KeyCode.S) ? 1 : 0);
	}

	public static class Time
	{
		/// <summary>
		/// deltaTime is fixed at one sixtieth of a second here, unlike Unity, which measures each
		/// frame.
		/// </summary>
		public static float deltaTime = 1f / 60, fixedTime;
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Application
	{
		public static int loadedLevel;
		static Action build;
		static bool reload;
		internal static List<IEnumerator> routines = new List<IEnumerator>(), fresh = new List<IEnumerator>();

		/// <summary>
		/// The level number is ignored; the scene built by the last Load is rebuilt once the
		/// current frame ends.
		/// </summary>
		public static void LoadLevel(int level)
		{
			reload = true;
		}

		public static void Load(Action scene)
		{
			build = scene;
			reload = false;
			GameObject.all.Clear();
			routines.Clear();
			fresh.Clear();
			scene();
		}

		// One frame with these keys held, in the engine's order.
		public static void Frame(params string[] keys)
		{
			Input.last = Input.held;
			Input.held = new HashSet<string>(keys);
			for (int i = 0; i < GameObject.all.Count; i++)
			{
				GameObject g = GameObject.all[i];
				if (!g.started)
				{
					g.started = true;
					g.SendMessage("Start");
				}
			}
			Physics.Step();
			foreach (GameObject g in GameObject.all.ToArray())
				g.SendMessage("Update");
			routines.RemoveAll(r => !r.MoveNext());
			routines.AddRange(fresh);
			fresh.Clear();
			GameObject.all.RemoveAll(g => g.destroyed);
			if (reload)
				Load(build);
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		static bool Near(float d, float s) => Math.Abs(d) <= s / 2;

		static bool Touch(Transform a, Transform b) => Near(a.position.x - b.position.x, a.localScale.x + b.localScale.x)
			&& Near(a.position.y - b.position.y, a.localScale.y + b.localScale.y)
			&& Near(a.position.z - b.position.z, a.localScale.z + b.localScale.z);

		// Each collider is the box of its object's position and scale; touching counts.
		internal static void Step()
		{
			// One physics step per frame, before Update, unlike Unity's fixed-rate steps. Only
			// OnCollisionEnter, OnCollisionStay and OnTriggerEnter are sent, with no Exit messages
			// and no OnTriggerStay.
			Time.fixedTime += Time.deltaTime;
			List<Collider> cs = GameObject.all.Select(g => g.GetComponent<Collider>()).Where(c => c != null && c.enabled).ToList();
			foreach (Collider c in cs)
			{
				Rigidbody body = c.GetComponent<Rigidbody>();
				if (body == null)
					continue;
				Transform t = c.transform;
				float bottom = t.position.y - t.localScale.y / 2;
				body.fall += gravity.y * Time.deltaTime;
				t.Translate(0, body.fall * Time.deltaTime, 0);
				foreach (Collider d in cs)
				{
					float top = d.transform.position.y + d.transform.localScale.y / 2;
					if (d != c && !d.isTrigger && Touch(t, d.transform) && bottom >= top - 0.01f)
					{
						t.position = new Vector3(t.position.x, top + t.localScale.y / 2, t.position.z);
						body.fall = 0;
					}
				}
			}
			for (int i = 0; i < cs.Count; i++)
			{
				for (int j = i + 1; j < cs.Count; j++)
				{
					Collider a = cs[i], b = cs[j];
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null)
						continue;
					if (!Touch(a.transform, b.transform))
					{
						contacts.Remove((a, b));
						continue;
					}
					bool stay = !contacts.Add((a, b));
					if (trigger && !stay)
					{
						a.gameObject.SendMessage("OnTriggerEnter", b);
						b.gameObject.SendMessage("OnTriggerEnter", a);
					}
					else if (!trigger)
					{
						string message = stay ? "OnCollisionStay" : "OnCollisionEnter";
						a.gameObject.SendMessage(message, new Collision { gameObject = b.gameObject });
						b.gameObject.SendMessage(message, new Collision { gameObject = a.gameObject });
					}
				}
			}
		}
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// Keeps the original's name, without the "(Clone)" suffix Unity adds.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
		{
			GameObject o = (GameObject)original;
			GameObject g = new GameObject(o.name);
			g.tag = o.tag;
			g.transform.position = position;
			g.transform.localScale = o.transform.localScale;
			g.transform.parent = parent;
			foreach (Component c in o.components)
			{
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = g;
				g.components.Add(copy);
			}
			return g;
		}

		public static void Destroy(Object o)
		{
			((GameObject)o).destroyed = true;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool started, destroyed;
		internal const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		public string tag = "Untagged";
		public Transform transform;

		/// <summary>
		/// The prefab parameter has no Unity counterpart: true leaves the object out of the scene
		/// list, as an asset would be.
		/// </summary>
		public GameObject(string name, bool prefab = false)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			if (!prefab)
				all.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public bool CompareTag(string tag) => this.tag == tag;

		public void SendMessage(string method, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(method, GameObject.any);
				if (m != null)
					m.Invoke(c, m.GetParameters().Length > 0 ? new[] { value } : null);
			}
		}

		public static GameObject FindGameObjectWithTag(string tag) => all.Find(g => g.tag == tag);

		public static GameObject[] FindGameObjectsWithTag(string tag) => all.FindAll(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position, localScale = Vector3.one;
		public Transform parent;

		public void Translate(Vector3 v)
		{
			position += v;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		public void StartCoroutine(string method, object value)
		{
			IEnumerator r = (IEnumerator)GetType().GetMethod(method, GameObject.any).Invoke(this, new[] { value });
			if (r.MoveNext())
				Application.fresh.Add(r);
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
	}

	public class SphereCollider : Collider { }

	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		internal float fall;
	}

	public class Material : Object { }

	public class Sprite : Object { }

	public class MeshRenderer : Component
	{
		public Material material;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.UI
{
	public class Slider : Component
	{
		public float value;
	}
}
