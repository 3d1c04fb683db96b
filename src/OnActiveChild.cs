/*
 * Trigger zone that hides target on Awake, shows it on entry and hides it on exit. With no target
 * it logs a warning and destroys its own object on the first exit.
 */
using UnityEngine;
using System;

public class OnActiveChild : MonoBehaviour {
	public GameObject target;
	void Awake() {
		if(target == null) {
            Debug.LogWarning("_______" + gameObject.name);
		}else {
			target.SetActive(false);
		}
	}
	void OnTriggerEnter2D(Collider2D collision) {
		if(target != null) {
			target.SetActive(true);
		}	
	}
	void OnTriggerExit2D(Collider2D collision) {
		if(target) {
			target.SetActive(false);
		}else {
			Destroy(gameObject);
			GC.Collect();
		}
	}
	void Update () {
	
	}
}
