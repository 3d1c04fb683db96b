using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 第一次使用时候播放声音
/// </summary>
public class OnEnableSound : MonoBehaviour {
	public AudioClip sound;
	public bool loop;
	AudioSource ado;
	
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
			if(ado == null) {
				ado = UICamera.mainCamera.gameObject.AddComponent<AudioSource>();
				ado.clip = sound;
				ado.loop = loop;
			}
			all.Add(ado);
			ado.Play();
		}else {
			NGUITools.PlaySound(sound);
			
		}
	}
	void OnDisable() {
		if(loop ) {
			all.Remove(ado);
			if(ado != null) {
				ado.Stop();
				// Destroy waits for the frame's end, so ado is cleared here and the next enable
				// builds a fresh source.
				Destroy(ado);
				ado = null;
			}
		}
	}
}
