/*
 * Trigger zone that switches each target. Enabling sets them to !isTrue, entering sets them to
 * isTrue and leaving sets them back; with remove set, the component destroys itself after the
 * first enter or exit.
 */
using UnityEngine;

public class OnActive : MonoBehaviour {
	public GameObject[] target;
	public bool remove;
	public bool isTrue = true;
	void OnEnable() {
		Tools.setActive(target,!isTrue);
	}
	void Awake() {
	}
	void OnTriggerEnter2D(Collider2D collision) {
		Tools.setActive(target,isTrue);
		if(remove) {
			Destroy(this);
		}
	}
	void OnTriggerExit2D(Collider2D collision) {
		Tools.setActive(target,!isTrue);
		if(remove) {
			Destroy(this);
		}
	}
	void Update () {
	
	}
}
