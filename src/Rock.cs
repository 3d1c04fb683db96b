/*
 * The rigidbody stays kinematic until the rockStart message lets it fall. Water or cliff calls
 * turn its collider off.
 */
using UnityEngine;

public class Rock : MonoBehaviour {
	void Start () {
		
		rigidbody2D.isKinematic = true;
	}
	void Update () {
	}
	void rockStart() {
		rigidbody2D.isKinematic = false;
	}
	public void diaoluoShui() {
		collider2D.enabled = false;
	}
	public void xuanya() {
		collider2D.enabled = false;
	}
}
