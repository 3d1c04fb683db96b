// Stand-in of Unity's engine: the frame loop that the engine would run, stepped by the host's part.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		internal class Pending {
			public MonoBehaviour target;
			public string method;
			public double due;
			public float rate;
		}
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		/// <summary>
		/// Scaled seconds since the start; invokes are due against it.
		/// </summary>
		internal static double clock;
		static readonly Dictionary<string,MethodInfo> methods = new Dictionary<string,MethodInfo>();

		/// <summary>
		/// Every object of the scene, in the order they were made.
		/// </summary>
		public static GameObject[] Objects { get { return objects.ToArray(); } }

		/// <summary>
		/// Drops the scene, its invokes and the engine's clock, for a clean start.
		/// </summary>
		public static void Reset() {
			foreach(GameObject go in objects) {
				go.destroyed = true;
				foreach(Component c in go.components) c.destroyed = true;
			}
			objects.Clear();
			pendingDestroy.Clear();
			invokes.Clear();
			clock = 0;
			Time.time = 0;
			Time.timeScale = 1;
			Application.pendingLevel = null;
			Application.loadedLevel = -1;
			Application.loadedLevelName = null;
		}

		/// <summary>
		/// Runs one frame of the given seconds: Start where due, FixedUpdate and the physics step
		/// (skipped while timeScale is 0), Update, due invokes, LateUpdate, then destroys and a level load.
		/// </summary>
		public static void Frame(float seconds) {
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Run(null);
			if(Time.timeScale > 0) {
				Run("FixedUpdate");
				foreach(Rigidbody2D body in Live<Rigidbody2D>()) body.Step(Time.deltaTime);
			}
			Run("Update");
			clock += Time.deltaTime;
			FireInvokes();
			Run("LateUpdate");
			Input.buttonsDown.Clear();
			EndOfFrame();
		}

		static List<T> Live<T>() where T : Component {
			List<T> list = new List<T>();
			foreach(GameObject go in objects.ToArray()) {
				if(go.activeInHierarchy) list.AddRange(go.GetComponents<T>());
			}
			return list;
		}

		static void Run(string phase) {
			foreach(MonoBehaviour mb in Live<MonoBehaviour>()) {
				if(!mb.Running) continue;
				if(!mb.started) {
					mb.started = true;
					CallLifecycle(mb,"Start");
				}
				if(phase != null && mb.Running) CallLifecycle(mb,phase);
			}
		}

		static void FireInvokes() {
			while(true) {
				Pending next = null;
				foreach(Pending p in invokes) {
					if(p.due <= clock + 1e-6 && (next == null || p.due < next.due)) next = p;
				}
				if(next == null) return;
				if(next.rate > 0) next.due += next.rate;
				else invokes.Remove(next);
				MethodInfo m = FindMethod(next.target.GetType(),next.method,0);
				if(m != null) Call(m,next.target,null);
			}
		}

		static void EndOfFrame() {
			if(Application.pendingLevel != null) pendingDestroy.AddRange(objects);
			while(pendingDestroy.Count > 0) {
				Object o = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				if(o.destroyed) continue;
				if(o is GameObject go) DestroyTree(go);
				else DestroyComponent((Component)o);
			}
			if(Application.pendingLevel != null) {
				object level = Application.pendingLevel;
				Application.pendingLevel = null;
				if(level is int) Application.loadedLevel = (int)level;
				else Application.loadedLevelName = (string)level;
			}
		}

		static void DestroyTree(GameObject go) {
			Transform t = go.transform;
			go.destroyed = true;
			go.Refresh();
			foreach(Transform child in t.children.ToArray()) DestroyTree(child.gameObject);
			foreach(Component c in go.components.ToArray()) DestroyComponent(c);
			if(t.parent != null && !t.parent.destroyed) t.SetParentRaw(null);
			objects.Remove(go);
		}

		static void DestroyComponent(Component c) {
			c.destroyed = true;
			if(c is Behaviour b) {
				b.Refresh();
				if(b.awoken) CallLifecycle(b,"OnDestroy");
			}
			c.gameObject.components.Remove(c);
			invokes.RemoveAll(p => ReferenceEquals(p.target,c));
		}

		internal static void CallLifecycle(Behaviour b, string name) {
			MethodInfo m = FindMethod(b.GetType(),name,0);
			if(m != null) Call(m,b,null);
		}

		internal static void Call(MethodInfo m, object target, object[] args) {
			m.Invoke(target,BindingFlags.DoNotWrapExceptions,null,args,null);
		}

		/// <summary>
		/// The method of that name and parameter count, public or not, declared on the type or a base.
		/// </summary>
		internal static MethodInfo FindMethod(Type type, string name, int parameters) {
			string key = type.FullName + "." + name + "/" + parameters;
			MethodInfo found;
			if(methods.TryGetValue(key,out found)) return found;
			for(Type t = type; t != null && found == null; t = t.BaseType) {
				foreach(MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if(m.Name == name && m.GetParameters().Length == parameters) found = m;
				}
			}
			methods[key] = found;
			return found;
		}
	}
}
