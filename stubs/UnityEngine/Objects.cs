// Stand-in for Unity 4's UnityEngine objects and components: only the members that the game's
// scripts use, in the Unity 4 form they use (renderer and audio on components and objects,
// Transform.FindChild). Art is blank: nothing is drawn, a sprite only has a size.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>Clones a GameObject with its children and components, at the root of the scene.</summary>
		public static Object Instantiate(Object original) { return ((GameObject)original).Clone(null); }

		public static void Destroy(Object obj) { ((GameObject)obj).Destroy(); }

		/// <summary>The components of that type on the objects active in the scene.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject candidate in PlayerLoop.objects)
				if (candidate.activeInHierarchy)
					found.AddRange(candidate.components.FindAll(type.IsInstanceOfType));
			return found.ToArray();
		}

		/// <summary>The game has one scene, which is never unloaded.</summary>
		public static void DontDestroyOnLoad(Object target) { }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			PlayerLoop.objects.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy { get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>An object that is active in the hierarchy, else null, as in Unity.</summary>
		public static GameObject Find(string name) { return PlayerLoop.objects.Find(o => o.name == name && o.activeInHierarchy); }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		/// <summary>An engine component that the object lacks is added, so that the blank scene's
		/// objects carry whatever renderer is asked of them; a missing script gives null.</summary>
		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
				if (type.IsInstanceOfType(component))
					return component;
			if (type.Assembly != typeof(GameObject).Assembly)
				return null;
			return AddComponent(type == typeof(Renderer) ? typeof(SpriteRenderer) : type);
		}

		public Component GetComponent(string type)
		{
			foreach (Component component in components)
				if (component.GetType().Name == type)
					return component;
			Type engineType = typeof(GameObject).Assembly.GetType("UnityEngine." + type);
			return engineType == null ? null : GetComponent(engineType);
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			Attach(component);
			return component;
		}

		void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour)
				PlayerLoop.Add((MonoBehaviour)component);
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
			copy.activeSelf = activeSelf;
			copy.transform.localScale = transform.localScale;
			copy.transform.rotation = transform.rotation;
			copy.transform.parent = parent;
			copy.transform.localPosition = parent == null ? transform.position : transform.localPosition;
			for (int i = 1; i < components.Count; i++)
				copy.Attach(components[i].Copy());
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Clone(copy.transform);
			return copy;
		}

		internal void Destroy()
		{
			destroyed = true;
			transform.parent = null;
			PlayerLoop.objects.Remove(this);
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Destroy();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public Renderer renderer { get { return gameObject.renderer; } }

		public AudioSource audio { get { return gameObject.audio; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		public Component GetComponent(string type) { return gameObject.GetComponent(type); }

		/// <summary>An engine component is copied whole.</summary>
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class Coroutine { }

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs to the first yield now, then one step a frame.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.StartCoroutine(routine);
			return new Coroutine();
		}

		/// <summary>A script's copy is a fresh instance with the public fields copied, as Unity
		/// copies the serialized fields only.</summary>
		internal override Component Copy()
		{
			Component copy = (Component)Activator.CreateInstance(GetType());
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				field.SetValue(copy, field.GetValue(this));
			return copy;
		}
	}

	/// <summary>The world position is the parent's position plus the local one.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }

		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Quaternion rotation { get; set; } = new Quaternion(0, 0, 0, 1);

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting the parent keeps the world position, as in Unity.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		internal Vector3 lossyScale
		{
			get
			{
				Vector3 up = parentTransform == null ? new Vector3(1, 1, 1) : parentTransform.lossyScale;
				return new Vector3(up.x * localScale.x, up.y * localScale.y, up.z * localScale.z);
			}
		}

		/// <summary>A child by name, active or not.</summary>
		public Transform FindChild(string name) { return children.Find(c => c.gameObject.name == name); }

		/// <summary>Turns about the z axis by eulers.z degrees; a zero rotation counts as none.</summary>
		public void Rotate(Vector3 eulers)
		{
			Quaternion q = rotation;
			if (q.x == 0 && q.y == 0 && q.z == 0 && q.w == 0)
				q.w = 1;
			double half = eulers.z * Math.PI / 360;
			float s = (float)Math.Sin(half), c = (float)Math.Cos(half);
			rotation = new Quaternion(q.x * c + q.y * s, q.y * c - q.x * s, q.z * c + q.w * s, q.w * c - q.z * s);
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;

		/// <summary>Nothing is drawn, so a renderer without a sprite has no size.</summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, new Vector3(0, 0, 0)); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }

		public Color color { get; set; } = new Color(1, 1, 1, 1);

		/// <summary>The sprite's size in world units times the object's scale.</summary>
		public override Bounds bounds
		{
			get
			{
				if (sprite == null)
					return base.bounds;
				Vector3 scale = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(sprite.textureRect.width / Sprite.PixelsPerUnit * scale.x, sprite.textureRect.height / Sprite.PixelsPerUnit * scale.y, 0));
			}
		}
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";

		public int fontSize { get; set; }

		public float lineSpacing { get; set; } = 1;

		public Color color { get; set; } = new Color(1, 1, 1, 1);
	}

	/// <summary>Orthographic, 20 world units per screen height, centred on its position.</summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject camera = GameObject.Find("Main Camera");
				return camera == null ? null : camera.GetComponent<Camera>();
			}
		}

		public float orthographicSize { get; } = 10;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public Color backgroundColor { get; set; }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (position.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect, centre.y + (position.y / Screen.height - 0.5f) * 2 * orthographicSize, position.z);
		}
	}

	/// <summary>Prints the name of each clip played.</summary>
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
	}

	public class AudioClip : Object { }

	public class Font : Object { }

	public class Texture : Object
	{
		public int width { get; protected set; }

		public int height { get; protected set; }
	}

	/// <summary>A blank texture: only its size is kept.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
		internal const float PixelsPerUnit = 100;

		public Rect textureRect { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { textureRect = rect, name = texture.name }; }
	}
}
