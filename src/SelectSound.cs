/*
 * The selectSound message plays the clip at the given index in sound.
 */
using UnityEngine;

public class SelectSound : MonoBehaviour {
	public AudioClip[] sound;
	void Start () {
	
	}
	void Update () {
	
	}
	void selectSound(int i) {
		NGUITools.PlaySound(sound[i]);
	}
}
