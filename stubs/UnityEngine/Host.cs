// Stand-in for the Unity player: what it does for a game (scenes, frames, a user's input), for the example and the tests.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Host
	{
		public static Action<string> Log = Console.WriteLine;
		public static bool QuitRequested { get; internal set; }

		public static void RegisterScene(string name, int buildIndex, Action build) { Engine.scenes[name] = (buildIndex, build); }

		public static void SetDataPath(string dir)
		{
			Application.persistentDataPath = dir;
			PlayerPrefs.Reload();
		}

		public static void Reset()
		{
			Engine.Clear();
			Input.Clear();
			Time.timeScale = 1f;
			Time.deltaTime = Time.time = 0;
			QuitRequested = false;
			PlayerPrefs.Reload();
		}

		public static void Step(float dt = 1f / 60f) { Engine.Step(dt); }

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds * 60); i > 0 && !QuitRequested; i--) Step();
		}

		public static void Press(KeyCode key)
		{
			if (Input.held.Add(key)) Input.pressed.Add(key);
		}

		public static void Release(KeyCode key)
		{
			if (Input.held.Remove(key)) Input.released.Add(key);
		}

		public static void SetTouches(params Touch[] touches) { Input.nextTouches = touches; }
		public static void SetMouse(Vector3 position) { Input.mousePosition = position; }

		public static bool Click(GameObject go)
		{
			if (go == null || !go.activeInHierarchy) return false;
			var button = go.GetComponent<Button>();
			if (button != null && button.interactable && button.enabled)
			{
				Send(button.onClick.Invoke);
				return true;
			}
			var toggle = go.GetComponent<Toggle>();
			if (toggle != null && toggle.interactable && toggle.enabled)
			{
				Send(() => toggle.isOn = !toggle.isOn);
				return true;
			}
			return false;
		}

		// A user's input reaches scripts after their Start, as Unity's event system does in a frame; an exception
		// in a handler is logged and the game goes on.
		public static void Send(Action handler)
		{
			Engine.Starts();
			try { handler(); }
			catch (Exception e) { Debug.Log("Exception: " + (e is System.Reflection.TargetInvocationException ? e.InnerException : e)); }
		}

		public static void PointerDown(GameObject go) { foreach (var h in go.GetComponents<IPointerDownHandler>()) Send(() => h.OnPointerDown(new PointerEventData())); }
		public static void PointerUp(GameObject go) { foreach (var h in go.GetComponents<IPointerUpHandler>()) Send(() => h.OnPointerUp(new PointerEventData())); }

		// Drags through each point in turn, a frame at each, and drops at the last.
		public static void Drag(GameObject go, params Vector2[] screenPoints)
		{
			var data = new PointerEventData { position = screenPoints[0] };
			foreach (var h in go.GetComponents<IBeginDragHandler>()) Send(() => h.OnBeginDrag(data));
			foreach (var point in screenPoints)
			{
				data.position = point;
				SetMouse(point);
				foreach (var h in go.GetComponents<IDragHandler>()) Send(() => h.OnDrag(data));
				Step();
			}
			foreach (var h in go.GetComponents<IEndDragHandler>()) Send(() => h.OnEndDrag(data));
			Step();
		}

		public static GameObject Prefab(string name)
		{
			var go = new GameObject(name);
			go.prefab = true;
			return go;
		}

		public static IReadOnlyDictionary<string, int> Prefs { get { return PlayerPrefs.Values; } }
		public static IEnumerable<GameObject> Objects { get { return Engine.Live(); } }
	}
}
