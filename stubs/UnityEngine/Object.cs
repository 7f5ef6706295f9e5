// Stand-in of the Unity engine: scene objects, their components and the behaviours that scripts
// derive from. New objects join the current scene; SceneManager.LoadScene ends it.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object {
		public string name;

		/// <summary>Clones the object that holds original, with all its components, at the given place.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copy = source.Clone(position, rotation);
			if (original is GameObject) return copy as T;
			return copy.components[source.components.IndexOf((Component)(Object)original)] as T;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		/// <summary>
		/// There are no parents in this stub, so only the object's own flag and the scene's end
		/// count. In Unity, an inactive parent also makes this false.
		/// </summary>
		public bool activeInHierarchy => active && !destroyed;

		public void SetActive(bool value)
		{
			if (!value) Engine.StopCoroutines(this);
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found) return found;
			return default(T);
		}

		/// <summary>Calls the method on each behaviour of this object; the host delivers contacts so.</summary>
		public void SendMessage(string methodName, object value)
		{
			// In this stub, a message that no behaviour takes does nothing. Unity, by default,
			// logs an error that the message has no receiver.
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) Engine.Call(c, methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		internal GameObject Clone(Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(name + "(Clone)") { tag = tag, active = active };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components) {
				if (c is Transform) continue;
				Component clone = c.Copy();
				clone.gameObject = copy;
				if (clone is MonoBehaviour b) b.started = false;
				copy.components.Add(clone);
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 forward => rotation * new Vector3(0, 0, 1);

		public void LookAt(Transform target)
		{
			rotation = Quaternion.LookRotation(target.position - position);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine, false); }
		public void Invoke(string methodName, float time) { Engine.StartCoroutine(this, Engine.Invoked(this, methodName, time), true); }
	}
}
