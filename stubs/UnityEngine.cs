// Stand-in for the Unity engine: what the scripts call, and one turn of its loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public static List<GameObject> all = new List<GameObject>();
		public string name;
		public bool activeSelf = true;
		public GameObject parent;
		List<MonoBehaviour> scripts = new List<MonoBehaviour>();

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (parent == null || parent.activeInHierarchy);

		public static GameObject Find(string name)
		{
			return all.Find(o => o.name == name && o.activeInHierarchy);
		}

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T script = new T();
			script.gameObject = this;
			scripts.Add(script);
			if (activeInHierarchy)
			{
				script.Call("Awake");
				script.Call("OnEnable");
			}
			return script;
		}

		public T GetComponent<T>()
		{
			return scripts.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return scripts.OfType<T>().ToArray();
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy)
			{
				Notify(value ? "OnEnable" : "OnDisable");
			}
		}

		void Notify(string method)
		{
			SendMessage(method);
			foreach (GameObject child in all.Where(o => o.parent == this && o.activeSelf))
			{
				child.Notify(method);
			}
		}

		public void SendMessage(string method)
		{
			// Missing methods are skipped silently; Unity's SendMessage logs an error when nothing
			// receives it.
			foreach (MonoBehaviour script in scripts)
			{
				script.Call(method);
			}
		}

		public static void Frame()
		{
			foreach (string method in new[] { "Start", "Update" })
			{
				foreach (MonoBehaviour script in all.Where(o => o.activeInHierarchy).SelectMany(o => o.scripts))
				{
					if (method == "Start" ? !script.started : script.started)
					{
						script.started = true;
						script.Call(method);
					}
				}
			}
		}
	}

	public class MonoBehaviour
	{
		public GameObject gameObject;
		/// <summary>
		/// Never checked here; Unity skips Start and Update for a disabled script.
		/// </summary>
		public bool enabled = true;
		internal bool started;

		internal void Call(string method)
		{
			GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes)?.Invoke(this, null);
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return gameObject.GetComponents<T>();
		}

		public void StartCoroutine(IEnumerator routine)
		{
			// Runs the coroutine to its end at once, blocking with Sleep; Unity resumes it across
			// frames.
			while (routine.MoveNext())
			{
				if (routine.Current is WaitForSeconds wait)
				{
					System.Threading.Thread.Sleep((int)(wait.seconds * 1000));
				}
			}
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class WaitForSeconds(float seconds)
	{
		public float seconds = seconds;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		public static int Range(int min, int max)
		{
			return System.Random.Shared.Next(min, max);
		}
	}

	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.GetValueOrDefault(key, defaultValue);
		}

		public static void SetInt(string key, int value)
		{
			// Written to file at each change; Unity writes prefs only on Save or quit.
			values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			values.Clear();
			Save();
		}

		static void Save()
		{
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}
}
