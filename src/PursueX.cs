/*
 * Eases target, or this object if none is set, toward the current player's x each frame. It keeps
 * its own y and sets z to 0. speed is SmoothDamp's smoothing time, so larger values follow more
 * slowly.
 */
using UnityEngine;

public class PursueX : MonoBehaviour {
	public GameObject target;
	public float speed = 1;
	Vector3 velocity = Vector3.zero;
	void Start () {
		
		target = target == null ? gameObject : target;
	}
	void Awake() {
	}
	
	void Update () {
		target.transform.position = Vector3.SmoothDamp(target.transform.position,new Vector3(PlayerControl.current.transform.position.x,target.transform.position.y,0),ref velocity,speed);
	}
}
