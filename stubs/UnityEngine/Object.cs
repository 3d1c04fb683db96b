// Stand-in of Unity's engine: objects, components, their lifecycle and messages (see shared/standin.md).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) {
			return (object)o == null || o.destroyed;
		}
		public static bool operator ==(Object a, Object b) {
			if(IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a,b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override string ToString() { return name; }

		/// <summary>
		/// Takes effect at the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj) {
			if(obj != null) Host.pendingDestroy.Add(obj);
		}

		public static Object Instantiate(Object original) {
			// Only a GameObject can be cloned here; any other Object fails this cast, whereas
			// Unity's Instantiate also clones components and assets.
			GameObject source = (GameObject)original;
			Dictionary<Object,Object> map = new Dictionary<Object,Object>();
			GameObject copy = CopyTree(source,null,map);
			foreach(KeyValuePair<Object,Object> pair in map) {
				if(!(pair.Key is Component from) || from is Transform) continue;
				if(from is Behaviour behaviour) ((Behaviour)pair.Value).enabledSelf = behaviour.enabledSelf;
				for(Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType) {
					// Only public fields are copied, with each Object reference remapped into the
					// clone and each array given a fresh copy. Unity also copies private fields
					// marked SerializeField and gives a clone its own copies of serializable lists
					// and classes. Here those lists and classes, and fields of types Unity does
					// not serialize, stay shared with the original.
					foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
						f.SetValue(pair.Value,Remap(f.GetValue(from),map));
					}
				}
			}
			copy.SetActive(source.activeSelf);
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Builds the copy under an inactive root, so no script wakes before its fields are set.
		/// </summary>
		static GameObject CopyTree(GameObject source, GameObject parent, Dictionary<Object,Object> map) {
			// The clone keeps the source's name, where Unity names a cloned root after the
			// original with (Clone) appended.
			GameObject copy = new GameObject(source.name);
			copy.activeSelf = parent != null && source.activeSelf;
			copy.layer = source.layer;
			map[source] = copy;
			map[source.transform] = copy.transform;
			if(parent != null) copy.transform.SetParentRaw(parent.transform);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach(Component c in source.components) {
				if(!(c is Transform)) map[c] = copy.AddComponent(c.GetType());
			}
			foreach(Transform child in source.transform.children.ToArray()) {
				CopyTree(child.gameObject,copy,map);
			}
			return copy;
		}

		static object Remap(object value, Dictionary<Object,Object> map) {
			if(value is Object o) return map.ContainsKey(o) ? map[o] : o;
			if(!(value is Array array)) return value;
			Array copy = (Array)array.Clone();
			for(int i = 0; i < copy.Length; i++) {
				copy.SetValue(Remap(copy.GetValue(i),map),i);
			}
			return copy;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public int layer;

		public GameObject(string name) {
			this.name = name;
			AddComponent(typeof(Transform));
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if(activeSelf == value) return;
			activeSelf = value;
			Refresh();
		}

		/// <summary>
		/// Runs Awake, OnEnable and OnDisable where the object's state now calls for them.
		/// </summary>
		internal void Refresh() {
			foreach(Component c in components.ToArray()) {
				if(c is Behaviour b) b.Refresh();
			}
			foreach(Transform child in transform.children.ToArray()) {
				child.gameObject.Refresh();
			}
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}
		internal Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type,true);
			c.owner = this;
			// As the engine's serializer does, public arrays and strings are never null.
			foreach(FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if(f.GetValue(c) != null) continue;
				if(f.FieldType.IsArray) f.SetValue(c,Array.CreateInstance(f.FieldType.GetElementType(),0));
				else if(f.FieldType == typeof(string)) f.SetValue(c,"");
			}
			components.Add(c);
			if(c is Behaviour b) b.Refresh();
			return c;
		}
		public T GetComponent<T>() where T : Component {
			foreach(Component c in components) {
				if(c is T && !c.destroyed) return (T)c;
			}
			return null;
		}
		public T[] GetComponents<T>() where T : Component {
			List<T> list = new List<T>();
			foreach(Component c in components) {
				if(c is T && !c.destroyed) list.Add((T)c);
			}
			return list.ToArray();
		}
		internal void CollectInChildren<T>(List<T> list) where T : Component {
			if(!activeInHierarchy) return;
			list.AddRange(GetComponents<T>());
			foreach(Transform child in transform.children) {
				child.gameObject.CollectInChildren(list);
			}
		}

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public void SendMessage(string methodName) {
			Send(methodName,null,false,SendMessageOptions.RequireReceiver);
		}
		public void SendMessage(string methodName, object value) {
			Send(methodName,value,true,SendMessageOptions.RequireReceiver);
		}
		public void SendMessage(string methodName, SendMessageOptions options) {
			Send(methodName,null,false,options);
		}
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			Send(methodName,value,true,options);
		}

		/// <summary>
		/// Calls the method on every MonoBehaviour; with a value the one-parameter form is preferred,
		/// without one the form with none.
		/// </summary>
		void Send(string methodName, object value, bool hasValue, SendMessageOptions options) {
			if(!activeInHierarchy) return;
			bool received = false;
			foreach(Component c in components.ToArray()) {
				if(!(c is MonoBehaviour mb) || mb.destroyed) continue;
				MethodInfo none = Host.FindMethod(mb.GetType(),methodName,0);
				MethodInfo one = Host.FindMethod(mb.GetType(),methodName,1);
				if(one != null && value != null && !one.GetParameters()[0].ParameterType.IsInstanceOfType(value)) one = null;
				MethodInfo m = hasValue ? (one ?? none) : (none ?? one);
				if(m == null) continue;
				received = true;
				object[] args = null;
				if(m.GetParameters().Length == 1) {
					Type p = m.GetParameters()[0].ParameterType;
					args = new object[] { value ?? (p.IsValueType ? Activator.CreateInstance(p) : null) };
				}
				Host.Call(m,mb,args);
			}
			if(!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
			}
		}
	}

	public class Component : Object {
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public Rigidbody2D rigidbody2D { get { return owner.rigidbody2D; } }
		public Collider2D collider2D { get { return owner.collider2D; } }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return owner.GetComponents<T>(); }
		/// <summary>
		/// This object's and its active descendants' components.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> list = new List<T>();
			owner.CollectInChildren(list);
			return list.ToArray();
		}
		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName,value); }
		public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName,options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName,value,options); }
	}

	public class Behaviour : Component {
		internal bool enabledSelf = true;
		internal bool awoken;
		internal bool live;
		internal bool started;
		public bool enabled {
			get { return enabledSelf; }
			set { enabledSelf = value; Refresh(); }
		}
		/// <summary>
		/// True while the behaviour runs: its object active in the hierarchy and itself enabled.
		/// </summary>
		internal bool Running { get { return !destroyed && enabledSelf && owner.activeInHierarchy; } }

		internal void Refresh() {
			if(!awoken && !destroyed && owner.activeInHierarchy) {
				awoken = true;
				Host.CallLifecycle(this,"Awake");
			}
			if(Running && !live && awoken) {
				live = true;
				Host.CallLifecycle(this,"OnEnable");
			}else if(!Running && live) {
				live = false;
				Host.CallLifecycle(this,"OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) {
			InvokeRepeating(methodName,time,0);
		}
		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Host.invokes.Add(new Host.Pending { target = this, method = methodName, due = Host.clock + time, rate = repeatRate });
		}
		public void CancelInvoke() {
			Host.invokes.RemoveAll(p => p.target == this);
		}
		public void CancelInvoke(string methodName) {
			Host.invokes.RemoveAll(p => p.target == this && p.method == methodName);
		}
	}
}
