// Stand-in for the Unity engine, which is not rebuilt here: only the members that the game's scripts
// call, plus the host's few calls (Engine, PlayerPrefs.Open, AddComponent, SendMessage) that load the
// scenes and run the frames. Nothing is drawn, and the physics is spheres and rays.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
	public float magnitude { get { return MathF.Sqrt(Dot(this, this)); } }
	public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
}

/// <summary>
/// A rotation kept as its Euler angles.
/// </summary>
public struct Quaternion {
	public Vector3 eulerAngles;
}

public struct Color {
	public static Color red { get { return new Color(); } }
}

public struct Ray {
}

public struct RaycastHit {
	public Collider collider;
	public Vector3 point;
}

public class Collision {
	public GameObject gameObject;
}

public class WaitForSeconds {
	public float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class Object {
	string objectName;
	public virtual string name { get { return objectName; } set { objectName = value; } }

	/// <summary>
	/// Copies the GameObject and its components into the scene and wakes the copy.
	/// </summary>
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		GameObject source = (GameObject)original;
		GameObject copy = (GameObject)source.MemberwiseClone();
		copy.name = source.name + "(Clone)";
		copy.components = source.components.Select(c => (Component)c.MemberwiseClone()).ToList();
		foreach (Component c in copy.components)
			c.gameObject = copy;
		copy.transform = copy.GetComponent<Transform>();
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		Engine.objects.Add(copy);
		Engine.Awake(copy);
		return copy;
	}

	/// <summary>
	/// The object leaves the scene t seconds of game time from now, at the earliest at the end of
	/// this frame.
	/// </summary>
	public static void Destroy(Object obj, float t = 0f)
	{
		Engine.doomed.Add(((GameObject)obj, Engine.now + t));
	}

	public static Object[] FindObjectsOfType(Type type)
	{
		Component[] found = Engine.Live().Where(type.IsInstanceOfType).ToArray();
		Array array = Array.CreateInstance(type, found.Length);
		Array.Copy(found, array, found.Length);
		return (Object[])array;
	}
}

public class GameObject : Object {
	public string tag = "Untagged";
	public Transform transform;
	internal List<Component> components = new List<Component>();
	public bool activeSelf { get; private set; }

	/// <summary>
	/// A new GameObject goes into the loaded scene, as in the engine.
	/// </summary>
	public GameObject(string name)
	{
		this.name = name;
		activeSelf = true;
		transform = AddComponent<Transform>();
		Engine.objects.Add(this);
	}

	public static GameObject Find(string name)
	{
		return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
	}

	public void SetActive(bool value) { activeSelf = value; }

	public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T();
		component.gameObject = this;
		components.Add(component);
		return component;
	}

	/// <summary>
	/// Calls the method of that name on every component that has one.
	/// </summary>
	public void SendMessage(string methodName, object value = null)
	{
		foreach (Component c in components.ToArray())
			Engine.Call(c, methodName, value);
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }
	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal bool started;

	/// <summary>
	/// Runs the routine to its first yield; a WaitForSeconds resumes it after that much game time.
	/// </summary>
	public void StartCoroutine(IEnumerator routine) { Engine.Step(routine); }
}

/// <summary>
/// Position and Euler angles; the rotation applies z, then x, then y, as in the engine.
/// </summary>
public class Transform : Component {
	public Vector3 position;
	Vector3 angles;

	public Vector3 localEulerAngles
	{
		get { return angles; }
		set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
	}

	public Quaternion rotation
	{
		get { return new Quaternion { eulerAngles = angles }; }
		set { localEulerAngles = value.eulerAngles; }
	}

	static float Wrap(float degrees) { return (degrees % 360f + 360f) % 360f; }

	public void Translate(Vector3 translation) { position = position + TransformDirection(translation); }

	public Vector3 TransformDirection(Vector3 v)
	{
		float x = angles.x * MathF.PI / 180f, y = angles.y * MathF.PI / 180f, z = angles.z * MathF.PI / 180f;
		v = new Vector3(v.x * MathF.Cos(z) - v.y * MathF.Sin(z), v.x * MathF.Sin(z) + v.y * MathF.Cos(z), v.z);
		v = new Vector3(v.x, v.y * MathF.Cos(x) - v.z * MathF.Sin(x), v.y * MathF.Sin(x) + v.z * MathF.Cos(x));
		return new Vector3(v.x * MathF.Cos(y) + v.z * MathF.Sin(y), v.y, v.z * MathF.Cos(y) - v.x * MathF.Sin(y));
	}

	public void LookAt(Transform target)
	{
		Vector3 d = target.position - position;
		float pitch = MathF.Atan2(-d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)), yaw = MathF.Atan2(d.x, d.z);
		localEulerAngles = new Vector3(pitch * 180f / MathF.PI, yaw * 180f / MathF.PI, 0);
	}
}

/// <summary>
/// A sphere of this radius around its object's position.
/// </summary>
public class Collider : Component {
	public float radius = 0.5f;
}

public class AudioSource : Behaviour {
	public bool mute;
}

public class AnimationClip : Object {
}

public class Animation : Behaviour {
	/// <summary>
	/// The clip that Play started last.
	/// </summary>
	public string playing;
	public void Play(string animation) { playing = animation; }
}

public static class Physics {
	/// <summary>
	/// Hits the nearest collider along the direction within maxDistance, skipping one that holds
	/// the origin.
	/// </summary>
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
	{
		hitInfo = new RaycastHit();
		direction = direction * (1f / direction.magnitude);
		foreach (Collider c in Engine.Live().OfType<Collider>())
		{
			Vector3 toCentre = c.transform.position - origin;
			float along = Vector3.Dot(toCentre, direction), square = c.radius * c.radius;
			float apart = Vector3.Dot(toCentre, toCentre), aside = apart - along * along;
			if (apart < square || aside > square)
				continue;
			float distance = along - MathF.Sqrt(square - aside);
			if (distance < 0 || distance > maxDistance)
				continue;
			maxDistance = distance;
			hitInfo = new RaycastHit { collider = c, point = origin + direction * distance };
		}
		return hitInfo.collider != null;
	}
}

public static class Time {
	public static float deltaTime { get; internal set; }
	public static float timeScale = 1f;
}

public static class Application {
	public static int loadedLevel { get; internal set; }

	/// <summary>
	/// The scene is loaded at the end of the current frame.
	/// </summary>
	public static void LoadLevel(int index) { Engine.pending = index; }

	public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
}

/// <summary>
/// Ints in memory; with a file opened, read from it at the start and written to it on every SetInt.
/// </summary>
public static class PlayerPrefs {
	static Dictionary<string, int> ints = new Dictionary<string, int>();
	static string file;

	public static void Open(string path)
	{
		file = path;
		ints.Clear();
		if (File.Exists(path))
			foreach (string[] pair in File.ReadAllLines(path).Select(l => l.Split('=')))
				ints[pair[0]] = int.Parse(pair[1]);
	}

	public static bool HasKey(string key) { return ints.ContainsKey(key); }

	public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }

	public static void SetInt(string key, int value)
	{
		ints[key] = value;
		if (file != null)
			File.WriteAllLines(file, ints.Select(p => p.Key + "=" + p.Value));
	}

	public static void DeleteAll() { ints.Clear(); }
}

public static class Debug {
	public static void Log(object message) { Console.WriteLine(message); }
	public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
}

/// <summary>
/// The host's side of the engine: the build's scenes by index, the loaded scene and the frame loop.
/// </summary>
public static class Engine {
	public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
	public static List<GameObject> objects = new List<GameObject>();
	internal static double now;
	internal static int? pending;
	internal static List<(IEnumerator routine, double due)> routines = new List<(IEnumerator, double)>();
	internal static List<(GameObject obj, double due)> doomed = new List<(GameObject, double)>();
	static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

	/// <summary>
	/// Builds the scene at once and wakes its objects; an index without a scene loads nothing.
	/// </summary>
	public static void Load(int index)
	{
		pending = null;
		if (!scenes.ContainsKey(index))
		{
			Console.WriteLine("Level " + index + " couldn't be loaded: it is not in the build");
			return;
		}
		objects.Clear();
		routines.Clear();
		doomed.Clear();
		touching.Clear();
		Application.loadedLevel = index;
		scenes[index]();
		foreach (GameObject o in objects.ToArray())
			Awake(o);
	}

	/// <summary>
	/// Runs one frame of step seconds and tells whether a scene load was asked for during it.
	/// </summary>
	public static bool Frame(float step)
	{
		Time.deltaTime = step * Time.timeScale;
		now += Time.deltaTime;
		foreach (MonoBehaviour b in Live().OfType<MonoBehaviour>().ToArray())
			if (!b.started && Running(b))
			{
				b.started = true;
				Call(b, "Start");
			}
		foreach (MonoBehaviour b in Live().OfType<MonoBehaviour>().ToArray())
			if (Running(b))
				Call(b, "Update");
		Collide();
		foreach (var r in routines.Where(r => r.due <= now).ToArray())
		{
			routines.Remove(r);
			Step(r.routine);
		}
		foreach (var d in doomed.Where(d => d.due <= now).ToArray())
		{
			doomed.Remove(d);
			objects.Remove(d.obj);
		}
		if (pending == null)
			return false;
		Load(pending.Value);
		return true;
	}

	internal static IEnumerable<Component> Live()
	{
		return objects.Where(o => o.activeSelf).SelectMany(o => o.components);
	}

	internal static void Step(IEnumerator routine)
	{
		if (routine.MoveNext())
			routines.Add((routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
	}

	static bool Running(MonoBehaviour b)
	{
		return b.enabled && b.gameObject.activeSelf && objects.Contains(b.gameObject);
	}

	internal static void Awake(GameObject o)
	{
		if (o.activeSelf)
			o.SendMessage("Awake");
	}

	/// <summary>
	/// Sends OnCollisionEnter to both sides of each pair of colliders that starts to overlap.
	/// </summary>
	static void Collide()
	{
		Collider[] colliders = Live().OfType<Collider>().ToArray();
		var overlapping = new HashSet<(Collider, Collider)>();
		for (int i = 0; i < colliders.Length; i++)
			for (int j = i + 1; j < colliders.Length; j++)
			{
				Collider a = colliders[i], b = colliders[j];
				if ((a.transform.position - b.transform.position).magnitude >= a.radius + b.radius)
					continue;
				overlapping.Add((a, b));
				if (touching.Contains((a, b)))
					continue;
				a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject });
				b.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject });
			}
		touching = overlapping;
	}

	/// <summary>
	/// Calls a script's method by name, private ones too. What it throws is logged, and the frame
	/// goes on, as in the engine.
	/// </summary>
	internal static void Call(Component c, string method, object value = null)
	{
		MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m == null)
			return;
		try
		{
			m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
		}
		catch (TargetInvocationException e)
		{
			Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
		}
	}
}

}
