using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 第一次使用时候播放声音
/// </summary>
public class OnEnableSound : MonoBehaviour {
	public AudioClip sound;
	public bool loop;
	AudioSource source;
	
	/// <summary>
	/// Live looping sources. stopAll and playAll mute by volume, so playback keeps its position.
	/// </summary>
	public static List<AudioSource> all = new List<AudioSource>();
	void Start () {
	}
	void Update () {
	}
	public static void stopAll() {
		foreach(AudioSource a in all) {
			a.volume = 0;
			Debug.Log(a);
		}
	}
	public static void playAll() {
		foreach(AudioSource a in all) {
			a.volume = 1;
		}
	}
	void OnEnable () {
		if(loop) {
			if(source == null) {
				source = UICamera.mainCamera.gameObject.AddComponent<AudioSource>();
				source.clip = sound;
				source.loop = loop;
			}
			all.Add(source);
			source.Play();
		}else {
			NGUITools.PlaySound(sound);
			
		}
	}
	void OnDisable() {
		if(loop ) {
			all.Remove(source);
			if(source != null) {
				source.Stop();
				// Destroy waits for the frame's end, so source is cleared here and the next enable
				// builds a fresh source.
				Destroy(source);
				source = null;
			}
		}
	}
}
