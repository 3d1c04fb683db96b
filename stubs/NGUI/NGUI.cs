// Stand-in of NGUI, the interface library: the widgets, button message, camera and tools that src/ uses
// (see shared/standin.md).
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;
}

public class UILabel : UIWidget {
	public string text = "";
}

public class UISprite : UIWidget {
}

public class UIProgressBar : MonoBehaviour {
	public float value;
}

public class UIPopupList : MonoBehaviour {
	public static UIPopupList current;
	public string value;
}

/// <summary>
/// On a click sends functionName to target, or to its own object when target is unset, with its own
/// object as the value.
/// </summary>
public class UIButtonMessage : MonoBehaviour {
	public GameObject target;
	public string functionName;
	void OnClick() {
		GameObject receiver = target != null ? target : gameObject;
		receiver.SendMessage(functionName,gameObject,SendMessageOptions.DontRequireReceiver);
	}
}

public class UICamera : MonoBehaviour {
	public enum ClickNotification { None, Always, BasedOnDelta }
	public class MouseOrTouch {
		public ClickNotification clickNotification = ClickNotification.Always;
	}
	public static MouseOrTouch currentTouch = new MouseOrTouch();

	/// <summary>
	/// The camera of the first enabled UICamera.
	/// </summary>
	public static Camera mainCamera {
		get {
			foreach(GameObject go in Host.Objects) {
				UICamera ui = go.GetComponent<UICamera>();
				if(ui != null && ui.enabled && go.activeInHierarchy) return go.GetComponent<Camera>();
			}
			return null;
		}
	}
}

public static class RealTime {
	/// <summary>
	/// The frame's seconds, whatever the timeScale.
	/// </summary>
	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}

public static class NGUITools {
	static GameObject listener;

	public static void SetActive(GameObject go, bool state) {
		if(go != null) go.SetActive(state);
	}
	public static void Destroy(Object obj) {
		if(obj != null) Object.Destroy(obj);
	}

	/// <summary>
	/// Plays the clip on a non-looping source of the UI camera's object, or of a listener object when
	/// there is no UI camera; a null clip plays nothing.
	/// </summary>
	public static AudioSource PlaySound(AudioClip clip) {
		if(clip == null) return null;
		Camera camera = UICamera.mainCamera;
		if(camera == null && listener == null) listener = new GameObject("Audio Listener");
		GameObject go = camera != null ? camera.gameObject : listener;
		AudioSource source = null;
		foreach(AudioSource a in go.GetComponents<AudioSource>()) {
			if(!a.loop) source = a;
		}
		if(source == null) source = go.AddComponent<AudioSource>();
		source.clip = clip;
		source.Play();
		return source;
	}

	/// <summary>
	/// The first camera whose cullingMask holds the layer.
	/// </summary>
	public static Camera FindCameraForLayer(int layer) {
		foreach(GameObject go in Host.Objects) {
			Camera c = go.GetComponent<Camera>();
			if(c != null && go.activeInHierarchy && (c.cullingMask & (1 << layer)) != 0) return c;
		}
		return null;
	}
}
