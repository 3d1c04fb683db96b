/*
 * Plays sound through NGUITools on every trigger entry, so each new entry replays it.
 */
using UnityEngine;

/// <summary>
/// 每次运动都播放声音
/// </summary>
public class OnPlaySound : MonoBehaviour {
	public AudioClip sound;
	void Start () {
	}
	void Update () {
	}
	void OnTriggerEnter2D(Collider2D collision) {
		NGUITools.PlaySound(sound);
	}
}
