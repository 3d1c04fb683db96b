/*
 * On die, plays its sound and ends the round through Main.current.
 */
using UnityEngine;

public class DieMessage : MonoBehaviour {

	// Use this for initialization
	public AudioClip sound;
	void Start () {
	
	}

	void die () {
		NGUITools.PlaySound(sound);
		Main.current.end();
	}
	void Update () {
	
	}
}
