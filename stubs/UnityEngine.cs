// A plain stand-in for the Unity engine, which is not on these machines: only the members called.
global using System.Numerics;
using System.Collections;
using System.Reflection;

namespace UnityEngine {

	public static class Vector3_forward {
		extension(Vector3) { public static Vector3 forward => Vector3.UnitZ; }
	}

	public class Object {
		public string name;

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation){
			var copy = new GameObject(original.name + "(Clone)") { components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList() };
			foreach (var c in copy.components){
				c.gameObject = copy;
				foreach (var field in c.GetType().GetFields(Time.all)){
					var value = field.GetValue(c);
					if (value is Component k && k.gameObject == original)
						field.SetValue(c, copy.components[original.components.IndexOf(k)]);
					else if (value is IList)
						field.SetValue(c, Activator.CreateInstance(value.GetType(), value));
				}
			}
			(copy.transform.position, copy.transform.rotation) = (position, rotation);
			return copy;
		}

		/// <summary>
		/// Destroy removes the object from the scene list at once, while Unity waits until the end
		/// of the current frame.
		/// </summary>
		public static void Destroy(Object obj) => GameObject.scene.Remove(obj as GameObject);
	}

	public class GameObject : Object {
		public static List<GameObject> scene = new();
		public List<Component> components = new();

		public GameObject(string name){
			this.name = name;
			AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform => GetComponent<Transform>();
		public static GameObject Find(string name) => scene.Find(g => g.name == name);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new(){
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.Identity;

		public void LookAt(Transform target){
			if (target.position != position)
				rotation = Quaternion.CreateFromRotationMatrix(Matrix4x4.CreateWorld(default, position - target.position, Vector3.UnitY));
		}

		public void Translate(Vector3 translation) => position += Vector3.Transform(translation, rotation);
	}

	public class MonoBehaviour : Component {
		internal static List<(MonoBehaviour owner, IEnumerator routine)> routines = new();

		public void StartCoroutine(IEnumerator routine){
			if (routine.MoveNext()) routines.Add((this, routine));
		}
	}

	public class WaitForSeconds(float seconds) {
		public float wake = Time.time + seconds;
	}

	public static class Time {
		internal const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		/// <summary>
		/// deltaTime is a fixed step of 0.02 seconds here, whereas Unity measures how long each
		/// frame really took.
		/// </summary>
		public static float deltaTime = 0.02f, time;
		static HashSet<MonoBehaviour> started = new();

		public static void Run(float seconds){
			for (int frame = 0; frame < Math.Round(seconds / deltaTime); frame++){
				time += deltaTime;
				foreach (var b in GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList()){
					if (started.Add(b)) b.GetType().GetMethod("Start", all)?.Invoke(b, null);
					b.GetType().GetMethod("Update", all)?.Invoke(b, null);
				}
				foreach (var r in MonoBehaviour.routines.Where(r => !(r.routine.Current is WaitForSeconds w && w.wake > time)).ToList()){
					MonoBehaviour.routines.Remove(r);
					if (GameObject.scene.Contains(r.owner.gameObject)) r.owner.StartCoroutine(r.routine);
				}
			}
		}
	}

	public class Animator : Component {
		public List<string> flags = new();
		public void SetBool(string name, bool value){
			flags.Remove(name);
			if (value) flags.Add(name);
		}
	}

	public class AudioSource : Component {
		public bool played;
		public void Play() => played = true;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application {
		/// <summary>
		/// OpenURL only prints the address, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Each key is a text file in a PlayerPrefs folder under the working directory, not Unity's
		/// platform store.
		/// </summary>
		static string path(string key) => Directory.CreateDirectory("PlayerPrefs").FullName + "/" + key;
		public static int GetInt(string key) => File.Exists(path(key)) ? int.Parse(File.ReadAllText(path(key))) : 0;
		public static void SetInt(string key, int value) => File.WriteAllText(path(key), value.ToString());
		public static void DeleteAll() => Directory.Delete(path(""), true);
	}
}
