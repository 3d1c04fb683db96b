using UnityEngine;

/// <summary>
/// The host's part that the example and every test share: a clean engine, objects built inactive
/// and then woken, frames stepped and clicks sent.
/// </summary>
public static class Scene {
	public static void Reset() {
		Host.Reset();
		PlayerPrefs.DeleteAll();
		MenuInit.jumpLogo = false;
		MonsterBoss.life = -1;
		OnEnableSound.all.Clear();
	}

	/// <summary>
	/// A new object under parent; a root starts inactive, so nothing wakes before its fields are set.
	/// </summary>
	public static GameObject Go(string name, GameObject parent = null, int layer = 0) {
		GameObject go = new GameObject(name);
		go.layer = layer;
		if(parent == null) go.SetActive(false);
		else go.transform.parent = parent.transform;
		return go;
	}

	public static T Add<T>(GameObject parent, string name, int layer = 0) where T : Component {
		return Go(name,parent,layer).AddComponent<T>();
	}

	/// <summary>
	/// A button that sends functionName to target when clicked.
	/// </summary>
	public static GameObject Button(GameObject parent, string functionName, GameObject target = null) {
		UIButtonMessage b = Add<UIButtonMessage>(parent,functionName);
		b.functionName = functionName;
		b.target = target;
		return b.gameObject;
	}

	public static void Click(GameObject button) {
		button.SendMessage("OnClick");
	}

	public static void Frames(float seconds, float step = 0.125f) {
		for(float t = 0; t < seconds - 1e-4f; t += step) Host.Frame(step);
	}
}
