using UnityEngine;
using UnityEngine.UI;

// Small builders the scenes share: an object, an object with one component, a text, a button, blank art.
static class Make
{
	public static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent);
		if (!active)
			go.SetActive(false);
		return go;
	}

	public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	public static Text Text(string name, Transform parent, string text = "")
	{
		var t = Add<Text>(name, parent);
		t.text = text;
		return t;
	}

	public static Button Button(string name, Transform parent)
	{
		var go = Obj(name, parent);
		go.AddComponent<Image>();
		return go.AddComponent<Button>();
	}

	public static T Art<T>(string name) where T : Object, new()
	{
		return new T { name = name };
	}
}
