// Stand-in for the Unity engine's scene objects (GameObject, components, Transform, Camera, animation, sound) that these scripts call; not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>Copies a GameObject with its children and components; the copy is named "name(Clone)".</summary>
		public static Object Instantiate(Object original)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, null, map);
			copy.name = original.name + "(Clone)";
			// References that point inside the copied tree are pointed at the copies.
			foreach (Object made in map.Values.ToList())
			{
				for (Type t = made.GetType(); made is MonoBehaviour && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (var field in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
					{
						if (field.GetValue(made) is Object o && map.TryGetValue(o, out Object mapped))
						{
							field.SetValue(made, mapped);
						}
					}
				}
			}
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { layer = source.layer, tag = source.tag };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.Place(parent, source.transform);
			foreach (Component c in source.components)
			{
				if (!(c is Transform))
				{
					map[c] = c.CopyTo(copy);
				}
			}
			foreach (Transform child in source.transform.children)
			{
				Copy(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		/// <summary>Removes a GameObject and its children at the end of the frame; null is ignored.</summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject go)
			{
				Host.Destroy(go);
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
			}
		}

		public override string ToString() => name + " (" + GetType().FullName + ")";
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		public int layer;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject() : this("New Game Object")
		{
		}

		/// <summary>A new object is in the scene from its creation.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.Add(this);
		}

		public GameObject gameObject => this;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		/// <summary>Calls the method of that name on every component of this object that has it.</summary>
		public void SendMessage(string methodName) => Host.Send(this, methodName, null, false);
		public void SendMessage(string methodName, object value) => Host.Send(this, methodName, value, true);

		/// <summary>Returns an object in the scene with that name, or null.</summary>
		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Animation animation => gameObject.animation;
		public AudioSource audio => gameObject.audio;
		public Renderer renderer => gameObject.renderer;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);

		internal virtual Component CopyTo(GameObject target)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = target;
			target.components.Add(copy);
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool started;

		internal override Component CopyTo(GameObject target)
		{
			var copy = (Behaviour)base.CopyTo(target);
			copy.started = false;
			return copy;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the method at once up to its first yield.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, routine, null);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
		public Coroutine StartCoroutine(string methodName) => Host.StartRoutine(this, (IEnumerator)Host.Call(this, methodName), methodName);
		/// <summary>Ends the coroutines started under that name.</summary>
		public void StopCoroutine(string methodName) => Host.StopRoutines(this, methodName);
	}

	public class Coroutine
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Local values are relative to the parent; position, rotation and eulerAngles are world values.</summary>
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		internal void Place(Transform newParent, Transform local)
		{
			parentTransform = newParent;
			newParent?.children.Add(this);
			localPosition = local.localPosition;
			localRotation = local.localRotation;
			localScale = local.localScale;
		}

		internal Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
			set
			{
				if (parentTransform == null)
				{
					localPosition = value;
					return;
				}
				Vector3 s = parentTransform.lossyScale;
				Vector3 v = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				localPosition = new Vector3(Divide(v.x, s.x), Divide(v.y, s.y), Divide(v.z, s.z));
			}
		}

		static float Divide(float a, float b) => b == 0f ? 0f : a / b;

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value.normalized : Quaternion.Inverse(parentTransform.rotation) * value.normalized;
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		public Vector3 up => rotation * Vector3.up;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 forward => rotation * Vector3.forward;

		public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);

		public void Rotate(float x, float y, float z, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self)
			{
				localRotation = (localRotation * Quaternion.Euler(x, y, z)).normalized;
			}
			else
			{
				rotation = Quaternion.Euler(x, y, z) * rotation;
			}
		}

		public void Translate(Vector3 translation, Space relativeTo) => position += relativeTo == Space.World ? translation : rotation * translation;

		/// <summary>Finds a direct child by name.</summary>
		public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);

		/// <summary>Walks the direct children.</summary>
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public int pixelWidth => Host.screenWidth;
		public int pixelHeight => Host.screenHeight;

		/// <summary>The enabled camera on an object tagged "MainCamera".</summary>
		public static Camera main => Host.objects.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		/// <summary>A ray along the camera's forward, from the camera offset by the screen point's distance from the centre.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float unit = 2f * orthographicSize / pixelHeight;
			Vector3 origin = transform.position + transform.right * ((position.x - pixelWidth / 2f) * unit) + transform.up * ((position.y - pixelHeight / 2f) * unit);
			return new Ray(origin, transform.forward);
		}
	}

	/// <summary>A clip plays for one second unless stopped or replaced.</summary>
	public class Animation : Behaviour
	{
		public string clip;
		bool playing;
		float startTime;

		public void Play() => Play(clip);

		public void Play(string animation)
		{
			clip = animation;
			playing = true;
			startTime = Time.time;
		}

		public void CrossFade(string animation) => Play(animation);
		public void Stop() => playing = false;
		public bool isPlaying => playing && Time.time - startTime < 1f;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	/// <summary>active shows or hides the renderer only; the collider stays.</summary>
	public class Renderer : Component
	{
		public bool active = true;
	}
}
