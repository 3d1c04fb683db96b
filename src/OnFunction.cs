/*
 * Sends funName to target on trigger enter and exit. onelyEnter suppresses the exit message and
 * onelyExit the enter one, so setting both sends nothing.
 */
using UnityEngine;

public class OnFunction : MonoBehaviour {
	public GameObject target;
	public string funName;
	public bool onelyEnter;
	public bool onelyExit;
	void Start () {
	
	}
	void OnTriggerEnter2D(Collider2D collision) {
		if(!onelyExit) {
            target.SendMessage(funName, SendMessageOptions.DontRequireReceiver);
		}
	}
	void OnTriggerExit2D(Collider2D collision) {
		if(!onelyEnter) {
			target.SendMessage(funName, SendMessageOptions.DontRequireReceiver);
		}
	}
	void Update () {
	
	}
}
