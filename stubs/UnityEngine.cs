// Stand-in for the Unity engine's script API: the members the game's scripts call, no renderer,
// physics or editor. Objects live in the scene that Host builds and plays; what a player would see
// change is printed through Host.Say.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Dead(Object o) => o is null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);

		/// <summary>
		/// Here destruction happens at once and flags only the object's own components, not its
		/// child objects. Unity delays it to the end of the frame and destroys the whole hierarchy.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (Dead(o)) return;
			o.destroyed = true;
			if (o is GameObject g)
			{
				Host.objects.Remove(g);
				g.parts.ForEach(c => c.destroyed = true);
			}
		}
		public static void DontDestroyOnLoad(Object o) => (o as GameObject ?? ((Component)o).gameObject).kept = true;
	}

	public class GameObject : Object
	{
		public string tag;
		public Transform transform;
		internal bool kept;
		internal readonly List<Component> parts = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value)
		{
			if (activeSelf != value) Host.Say(name + (value ? " shown" : " hidden"));
			activeSelf = value;
		}
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			parts.Add(c);
			return c;
		}
		public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();
		public static GameObject Find(string name) => Host.objects.Find(o => o.name == name && o.activeInHierarchy);

		/// <summary>Calls the method, public or not, on each component that has it.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// Unity sends only to MonoBehaviours and, by default, logs an error when no component
			// has the method. This calls any component that has it and stays silent when none
			// does.
			foreach (var c in parts.ToArray()) Host.Call(c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal int stage; // 0 new, 1 awake, 2 started
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) => Host.Begin(this, routine);
		public void StartCoroutine(string methodName) => Host.Begin(this, (IEnumerator)Host.Call(this, methodName, null));
		public static void print(object message) => Host.Say(message?.ToString());
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field here: a child's position and rotation do not follow its parent's, as they
		/// do in Unity.
		/// </summary>
		public Transform parent;
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(0, 0, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float d = Distance(current, target);
			if (d <= maxDistanceDelta) return target;
			float k = maxDistanceDelta / d;
			return new Vector3(current.x + (target.x - current.x) * k, current.y + (target.y - current.y) * k, current.z + (target.z - current.z) * k);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		/// <summary>Degrees about z, then x, then y, as the engine applies them.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			float r = MathF.PI / 360;
			float cx = MathF.Cos(x * r), sx = MathF.Sin(x * r), cy = MathF.Cos(y * r), sy = MathF.Sin(y * r), cz = MathF.Cos(z * r), sz = MathF.Sin(z * r);
			return new Quaternion { x = cy * sx * cz + sy * cx * sz, y = sy * cx * cz - cy * sx * sz, z = cy * cx * sz - sy * sx * cz, w = cy * cx * cz + sy * sx * sz };
		}
	}

	public enum HumanBodyBones { RightUpperArm, RightLowerArm, RightHand, LeftUpperArm, LeftLowerArm, LeftHand }

	public class Animator : Behaviour
	{
		string state;
		readonly Dictionary<HumanBodyBones, Transform> bones = new Dictionary<HumanBodyBones, Transform>();

		public void Play(string stateName)
		{
			if (state != stateName) Host.Say(gameObject.name + " plays " + stateName);
			state = stateName;
		}
		/// <summary>Every animator here has a humanoid avatar: each bone is made on first ask.</summary>
		public Transform GetBoneTransform(HumanBodyBones humanBoneId)
		{
			if (!bones.TryGetValue(humanBoneId, out var bone))
			{
				bones[humanBoneId] = bone = new GameObject(humanBoneId.ToString()).transform;
				bone.parent = transform;
			}
			return bone;
		}
		/// <summary>The animation pass, after Update: with no clips here, a playing state holds each bone at rest.</summary>
		internal void Pose()
		{
			if (state != null) foreach (var bone in bones.Values) bone.rotation = Quaternion.Euler(0, 0, 0);
		}
	}

	public class Collider : Component { }
	public class Rigidbody : Component { public bool isKinematic; }
	public class Canvas : Behaviour { }
	public class AudioSource : Behaviour { public float volume = 1; }
	public class Material : Object { }
	public class Sprite : Object { }

	public class SkinnedMeshRenderer : Component
	{
		Material shown;
		public Material material
		{
			get => shown;
			set
			{
				if (shown != value) Host.Say(gameObject.name + " wears " + value?.name);
				shown = value;
			}
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the run, where Unity's PlayerPrefs also saves them to
		/// disk.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) => (int)MathF.Floor(f);
	}

	public static class Application
	{
		public static void OpenURL(string url) => Host.Say("opens " + url);
		public static void Quit()
		{
			Host.Say("quits");
			Host.HasQuit = true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		string shown;
		public string text
		{
			get => shown;
			set
			{
				if (shown != value) Host.Say(gameObject.name + " text: " + value);
				shown = value;
			}
		}
	}
	public class Slider : Behaviour { public float value; }
	public class Image : Behaviour { public Sprite sprite; }
	public class Button : Behaviour { public Image image; }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene(string sceneName) => Host.loads.Enqueue(sceneName);
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		UnityAction calls;
		public void AddListener(UnityAction call) => calls += call;
		public void Invoke() => calls?.Invoke();
	}
}

namespace UnityEngine.AI
{
	/// <summary>Walks its transform straight toward the destination at its speed.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 destination;
		public float remainingDistance => Vector3.Distance(transform.position, destination);
		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}
		void Awake() => destination = transform.position;
		void Update() => transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
	}
}
