/*
 * Makes this collider a trigger that pushes overlapping bodies each step: sideways if the object
 * is rotated, otherwise upward while the body's vertical speed is below 3.5.
 */
using UnityEngine;

public class Field : MonoBehaviour {
	public float direction=1f;
	public float force=5000;
	bool isHorizontal;
	void Start () {
		
	}
	
	void Awake(){
		collider2D.isTrigger=true;
		isHorizontal=transform.localRotation.z==0?false:true;

	}
	void OnTriggerStay2D(Collider2D collision){
		if(isHorizontal){
			collision.rigidbody2D.AddForce(new Vector2( -Mathf.Sign(transform.localScale.y)*force*Time.deltaTime*direction,0));}else{
			if(collision.rigidbody2D.velocity.y<3.5f)
				collision.rigidbody2D.AddForce(new Vector2( 0,force*Time.deltaTime*direction));
		}
		
	}
}
