/*
 * On every trigger entry, sends the funName message to target, with no error if no receiver
 * exists.
 */
using UnityEngine;

public class OnActiveMessage : MonoBehaviour {
	public GameObject target;
	public string funName;
	void Start () {
	}
	void OnTriggerEnter2D(Collider2D collision) {
		target.SendMessage(funName,SendMessageOptions.DontRequireReceiver);
	}
	void Update () {
	
	}
}
