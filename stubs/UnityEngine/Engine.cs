// Stand-in for Unity's engine: the player loop behind the scripts (life cycle, coroutines, Invoke, destroys, scenes, 2D triggers).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		const double Eps = 1e-5;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string name, double due, float repeat)> invokes = new List<(MonoBehaviour, string, double, float)>();
		static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
		static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		internal static readonly Dictionary<string, (int index, Action build)> scenes = new Dictionary<string, (int, Action)>();
		internal static bool building;
		internal static int frame;
		internal static double time;
		internal static string pendingScene;
		internal static string activeScene;

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed && !g.prefab).ToList(); }

		// ---- messages ----
		internal static bool Call(object target, string name, object arg = null)
		{
			var type = target.GetType();
			var key = (type, name, arg != null);
			if (!methods.TryGetValue(key, out var m))
			{
				for (var t = type; t != null && m == null; t = t.BaseType)
				{
					var found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length == (arg != null ? 1 : 0) ? 0 : 1).ToList();
					m = found.FirstOrDefault();
				}
				methods[key] = m;
			}
			if (m == null) return false;
			// An exception thrown by the called method is logged with Debug.Log and then
			// swallowed, where Unity reports it as an error.
			try
			{
				var result = m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null);
				if (result is IEnumerator routine && target is MonoBehaviour mb) StartCoroutine(mb, routine);
			}
			catch (TargetInvocationException e) { Debug.Log("Exception in " + type.Name + "." + name + ": " + e.InnerException); }
			return true;
		}

		// ---- life cycle ----
		internal static void Wake(Behaviour b)
		{
			if (b == null || b.destroyed) return;
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.enabled && !b.onEnableCalled && b.gameObject.activeInHierarchy) Enable(b);
		}

		internal static void Enable(Behaviour b)
		{
			b.onEnableCalled = true;
			Call(b, "OnEnable");
		}

		internal static void Disable(Behaviour b)
		{
			b.onEnableCalled = false;
			Call(b, "OnDisable");
		}

		internal static void Activate(GameObject go)
		{
			if (building) return;
			foreach (var t in go.transform.Subtree())
				foreach (var c in t.gameObject.components.ToList())
					if (t.gameObject.activeInHierarchy) Wake(c as Behaviour);
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (var t in go.transform.Subtree())
				foreach (var c in t.gameObject.components.ToList())
				{
					if (c is Behaviour b && b.onEnableCalled) Disable(b);
					if (c is MonoBehaviour mb) StopCoroutines(mb, null);
				}
		}

		// ---- coroutines and Invoke ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e)
			{
				c.done = true;
				Debug.Log("Exception in coroutine of " + c.owner.GetType().Name + ": " + e);
				return;
			}
			var y = c.routine.Current;
			c.resumeFrame = frame + 1;
			c.resumeTime = 0;
			c.waitFor = null;
			if (y is WaitForSeconds w) c.resumeTime = (float)(time + w.seconds);
			else if (y is Coroutine co) c.waitFor = co;
			else if (y is IEnumerator e) c.waitFor = StartCoroutine(c.owner, e);
		}

		internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (var c in coroutines)
				if (c.owner == (object)owner && (routine == null || c.routine == routine)) c.done = true;
		}

		internal static void Invoke(MonoBehaviour owner, string name, float delay, float repeat)
		{
			invokes.Add((owner, name, time + delay, repeat));
		}

		internal static void CancelInvoke(MonoBehaviour owner, string name)
		{
			invokes.RemoveAll(i => i.owner == (object)owner && (name == null || i.name == name));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string name)
		{
			return invokes.Exists(i => i.owner == (object)owner && i.name == name);
		}

		// ---- destroy ----
		internal static void Destroy(Object obj, float delay)
		{
			if (obj is GameObject || obj is Component) destroys.Add((obj, time + delay));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is Component c)
			{
				// Destroying a Transform is silently ignored here, whereas Unity logs an error and
				// asks for the GameObject to be destroyed instead.
				if (c is Transform) return;
				Finish(c);
				c.gameObject.components.Remove(c);
				return;
			}
			var go = (GameObject)obj;
			var all = go.transform.Subtree().ToList();
			foreach (var t in all)
				foreach (var comp in t.gameObject.components.ToList()) Finish(comp);
			foreach (var t in all) t.gameObject.destroyed = true;
			if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
		}

		static void Finish(Component c)
		{
			if (c is Behaviour b)
			{
				if (b.onEnableCalled) Disable(b);
				if (b.awoken) Call(b, "OnDestroy");
			}
			c.destroyed = true;
		}

		// ---- copies ----
		internal static T Clone<T>(T original) where T : Object
		{
			var source = original is GameObject g ? g : ((Component)(Object)original).gameObject;
			var map = new Dictionary<object, object>();
			var copy = CopyTree(source.transform, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = source.transform.position;
			foreach (var pair in map.ToList())
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			if (!building) foreach (var t in copy.transform.Subtree()) if (t.gameObject.activeInHierarchy) foreach (var c in t.gameObject.components.ToList()) Wake(c as Behaviour);
			return (T)map[original];
		}

		static GameObject CopyTree(Transform from, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(from.name) { tag = from.gameObject.tag, selfActive = from.gameObject.selfActive };
			map[from.gameObject] = go;
			map[from] = go.transform;
			if (parent != null) go.transform.SetParent(parent, false);
			go.transform.localPosition = from.localPosition;
			go.transform.localRotation = from.localRotation;
			go.transform.localScale = from.localScale;
			foreach (var c in from.gameObject.components)
				if (!(c is Transform)) map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (var child in from.children) CopyTree(child, go.transform, map);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			// Every instance field is copied, private and unserialized ones included, whereas
			// Unity's Instantiate copies only serialized fields and leaves the rest at their
			// defaults. As in Unity, references into the copied tree are redirected to the copies.
			for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var v = f.GetValue(from);
					f.SetValue(to, v != null && map.TryGetValue(v, out var mapped) ? mapped : v);
				}
		}

		// ---- scenes ----
		internal static void LoadPending()
		{
			var name = pendingScene;
			pendingScene = null;
			foreach (var go in Live().Where(g => g.transform.parentTransform == null && !g.keep)) DestroyNow(go);
			activeScene = name;
			int first = objects.Count;
			building = true;
			try { scenes[name].build(); }
			finally { building = false; }
			foreach (var go in objects.Skip(first).ToList())
				foreach (var c in go.components.ToList())
					if (go.activeInHierarchy) Wake(c as Behaviour);
		}

		internal static void Clear()
		{
			foreach (var go in objects)
			{
				go.destroyed = true;
				foreach (var c in go.components) c.destroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			touching.Clear();
			pendingScene = activeScene = null;
			time = 0;
			frame = 0;
		}

		// ---- one frame ----
		internal static void Step(float dt)
		{
			if (pendingScene != null) LoadPending();
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			time += Time.deltaTime;
			Time.time = (float)time;
			Input.NextFrame();
			Starts();
			Triggers();
			// Update is the only per-frame message: unlike Unity, no FixedUpdate or LateUpdate is
			// ever sent.
			foreach (var mb in behaviours.ToList())
				if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Call(mb, "Update");
			foreach (var i in invokes.ToList())
			{
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (time < i.due - Eps || !invokes.Contains(i)) continue;
				invokes.Remove(i);
				if (i.repeat >= 0) invokes.Add((i.owner, i.name, i.due + i.repeat, i.repeat));
				Call(i.owner, i.name);
			}
			foreach (var c in coroutines.ToList())
			{
				if (c.done || c.owner.destroyed || c.resumeFrame > frame || (c.waitFor != null && !c.waitFor.done) || time < c.resumeTime - Eps) continue;
				Advance(c);
			}
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
			foreach (var d in destroys.Where(d => d.due <= time + Eps).ToList())
			{
				destroys.Remove(d);
				DestroyNow(d.obj);
			}
			behaviours.RemoveAll(b => b.destroyed);
			objects.RemoveAll(g => g.destroyed);
		}

		internal static void Starts()
		{
			foreach (var mb in behaviours.ToList())
				if (!mb.started && mb.awoken && !mb.destroyed && mb.isActiveAndEnabled)
				{
					mb.started = true;
					Call(mb, "Start");
				}
		}

		static void Triggers()
		{
			// A trigger message needs only a trigger collider on either side of the pair; unlike
			// Unity, no Rigidbody2D is required.
			var live = Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider2D>().Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
					if ((live[i].isTrigger || live[j].isTrigger) && live[i].Overlaps(live[j])) now.Add((live[i], live[j]));
			foreach (var p in now.Where(p => !touching.Contains(p)).ToList()) Send(p, "OnTriggerEnter2D");
			foreach (var p in now) Send(p, "OnTriggerStay2D");
			foreach (var p in touching.Where(p => !now.Contains(p)).ToList())
				if (!p.Item1.destroyed && !p.Item2.destroyed) Send(p, "OnTriggerExit2D");
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Send((Collider2D a, Collider2D b) p, string message)
		{
			p.a.gameObject.SendMessage(message, p.b, SendMessageOptions.DontRequireReceiver);
			p.b.gameObject.SendMessage(message, p.a, SendMessageOptions.DontRequireReceiver);
		}
	}
}
