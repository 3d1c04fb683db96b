// Stand-in of Unity's engine: animation, sound, sprites and cameras (see shared/standin.md).
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// No controller asset is here: the current state is the one last played, and its tag is its name.
	/// Animation events come from the host's part as messages.
	/// </summary>
	public class Animator : Behaviour {
		string state;
		readonly Dictionary<string,object> parameters = new Dictionary<string,object>();
		public void Play(string stateName) { state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }
		public void SetTrigger(string name) { parameters[name] = true; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public bool GetBool(string name) { return Get<bool>(name); }
		public int GetInteger(string name) { return Get<int>(name); }
		public float GetFloat(string name) { return Get<float>(name); }
		T Get<T>(string name) {
			object v;
			return parameters.TryGetValue(name,out v) && v is T ? (T)v : default(T);
		}
	}

	public struct AnimatorStateInfo {
		readonly string state;
		internal AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) { return state == name; }
		public bool IsTag(string tag) { return state == tag; }
	}

	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
	}

	public class SpriteRenderer : Component {
		public bool enabled = true;
	}

	/// <summary>
	/// An orthographic view around its position, with the aspect of Screen.width / Screen.height.
	/// </summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public int cullingMask = -1;
		Vector2 Half { get { return new Vector2(orthographicSize * Screen.width / Screen.height,orthographicSize); } }
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			Vector3 p = transform.position;
			return new Vector3(p.x + (position.x / Screen.width * 2 - 1) * Half.x,p.y + (position.y / Screen.height * 2 - 1) * Half.y,p.z + position.z);
		}
		public Vector3 WorldToViewportPoint(Vector3 position) {
			Vector3 p = transform.position;
			return new Vector3((position.x - p.x) / (2 * Half.x) + 0.5f,(position.y - p.y) / (2 * Half.y) + 0.5f,position.z - p.z);
		}
	}
}
