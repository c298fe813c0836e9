// Stand-in for the Unity engine, which is not here: only the members the scripts call, what laying
// out a scene needs, and Engine.Frame, which plays a frame. With no sound device, Play counts plays.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y;

		public override string ToString() => $"({x}, {y})";
	}

	public struct Quaternion
	{
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// Removes a GameObject from the scene at once and ignores components, unlike Unity, which
		/// also destroys components and waits until after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj) => Engine.scene.Remove(obj as GameObject);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var clone = (GameObject)original.MemberwiseClone();
			clone.name += "(Clone)";
			clone.components = clone.components.Select(c => (Component)c.MemberwiseClone()).ToList();
			clone.components.ForEach(c => c.gameObject = clone);
			clone.transform = (Transform)clone.GetComponent(typeof(Transform));
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.scene.Add(clone);
			return clone;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		/// <summary>
		/// Any tag matches here, even one never defined, unlike Unity, which throws for an
		/// undefined tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.tag == tag).ToArray();

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public GUITexture guiTexture => (GUITexture)gameObject.GetComponent(typeof(GUITexture));
	}

	public class Transform : Component
	{
		public Vector3 position, localScale;
		public Quaternion rotation;
	}

	public class Texture : Object
	{
	}

	public class GUITexture : Component
	{
		public Texture texture;
	}

	public class AudioSource : Component
	{
		public float volume = 1f, pitch = 1f;
		public int plays;

		public void Play() => plays++;
	}

	public class WaitForSeconds(float seconds)
	{
		public float seconds = seconds;
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public class MonoBehaviour : Component
	{
		public bool started;

		public void StartCoroutine(string methodName) => Engine.Resume((IEnumerator)GetType().GetMethod(methodName).Invoke(this, null));
	}

	/// <summary>
	/// Values live only in memory here, unlike Unity, which stores them on disk between runs.
	/// </summary>
	public static class PlayerPrefs
	{
		public static Dictionary<string, object> saved = new();

		public static string GetString(string key, string defaultValue) => saved.GetValueOrDefault(key) as string ?? defaultValue;

		public static int GetInt(string key, int defaultValue) => saved.GetValueOrDefault(key) as int? ?? defaultValue;

		public static void SetString(string key, string value) => saved[key] = value;

		public static void SetInt(string key, int value) => saved[key] = value;
	}

	public static class Resources
	{
		public static Dictionary<string, Object> prefabs = new();

		public static void Add(GameObject prefab)
		{
			Engine.scene.Remove(prefab);
			prefabs[prefab.name] = prefab;
		}

		public static Object Load(string path) => prefabs.GetValueOrDefault(path);
	}

	public static class Engine
	{
		public static List<GameObject> scene = new();
		public static List<(IEnumerator steps, double wait)> routines = new();

		public static void Resume(IEnumerator steps)
		{
			if (steps.MoveNext())
				routines.Add((steps, (steps.Current as WaitForSeconds)?.seconds ?? 0f));
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			var waiting = routines.ToArray();
			routines.Clear();
			foreach (var (steps, wait) in waiting)
				if (wait - deltaTime <= 0)
					Resume(steps);
				else
					routines.Add((steps, wait - deltaTime));
			var scripts = scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
			foreach (var script in scripts.Where(s => !s.started))
			{
				script.started = true;
				Call(script, "Start");
			}
			foreach (var script in scripts.Where(s => scene.Contains(s.gameObject)))
				Call(script, "Update");
		}

		/// <summary>
		/// Finds only public methods, unlike Unity, which also calls private Start and Update.
		/// </summary>
		static void Call(MonoBehaviour script, string method) => script.GetType().GetMethod(method, Type.EmptyTypes)?.Invoke(script, null);

		public static void Clear()
		{
			scene.Clear();
			routines.Clear();
			PlayerPrefs.saved.Clear();
			Resources.prefabs.Clear();
		}
	}
}
