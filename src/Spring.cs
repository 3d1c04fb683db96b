/*
 * Sets the vertical velocity of any body entering this trigger to 3.5 and keeps its horizontal
 * velocity.
 */
using UnityEngine;

public class Spring : MonoBehaviour {
	public Vector2 fore;
	void Start () {
	
	}

	void Update () {
	
	}
	void Awake(){
	}
	void OnTriggerEnter2D(Collider2D collision){
		collision.rigidbody2D.velocity=new Vector2(collision.rigidbody2D.velocity.x,3.5f);
		
	}
}
