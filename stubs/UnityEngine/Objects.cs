// Stand-in for Unity: the object model (Object, GameObject, Component, MonoBehaviour, Transform).
// It keeps the objects of the scene and their state; it draws nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only a GameObject can be copied here, and the copy is a fresh object carrying the name,
		/// active state and pose but no components or children, while Unity clones all of them and
		/// sets world, not local, position.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.SetActive(source.activeSelf);
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			return copy;
		}

		/// <summary>
		/// A component passed in is ignored here, while Unity removes it from its object.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go == null) return;
			go.transform.parent = null;
			FrameLoop.Remove(go);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			FrameLoop.Kept.Add((GameObject)target);
		}
	}

	public class GameObject : Object
	{
		private bool mActive = true;
		internal readonly List<Component> mComponents = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			this.transform = new Transform();
			this.transform.gameObject = this;
			FrameLoop.Objects.Add(this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get { return mActive; } }
		public bool activeInHierarchy { get { return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public IReadOnlyList<Component> components { get { return mComponents; } }

		public void SetActive(bool value) { mActive = value; }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			mComponents.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in mComponents) if (c is T t) return t;
			return null;
		}

		public T GetComponentInChildren<T>() where T : class
		{
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++)
			{
				GameObject child = transform.GetChild(i).gameObject;
				if (child.activeSelf) found = child.GetComponentInChildren<T>();
			}
			return found;
		}
	}

	public class Component : Object
	{
		internal bool mAwoken, mStarted;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			FrameLoop.AddInvoke(this, methodName, time);
		}
	}

	public class Transform : Component
	{
		private Transform mParent;
		private readonly List<Transform> mChildren = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } }
		public int childCount { get { return mChildren.Count; } }
		public Transform GetChild(int index) { return mChildren[index]; }

		public Transform parent
		{
			get { return mParent; }
			set
			{
				if (mParent != null) mParent.mChildren.Remove(this);
				mParent = value;
				if (value != null) value.mChildren.Add(this);
			}
		}
	}
}
