/*
 * Pushes the rigidbody upward, with force scaled by frame time, whenever it sinks below its Awake
 * height.
 */
using UnityEngine;

public class Balloon : MonoBehaviour {
	float startY;
	public float force=15000;
	void Start () {
		
	}
	
	void Awake(){
		startY=transform.position.y;
	}

	void Update () {
	}
	void  FixedUpdate () {
		if(transform.position.y<startY)
			rigidbody2D.AddForce(new Vector2(0, force*Time.deltaTime));
	}
}
