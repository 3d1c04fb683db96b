/*
 * While another body touches this one, lowers its drag and mass by the configured amounts and adds
 * them back on exit, so the change undoes itself when contact ends.
 */
using UnityEngine;

public class ChangeRigidbody : MonoBehaviour {
	public float drag;
	public float mass;
	void Start () {
	
	}

	void Update () {
	
	}
	void OnCollisionEnter2D(Collision2D collision){
		Debug.Log(collision.gameObject.name);
		if(collision.gameObject.rigidbody2D!=null){
			collision.gameObject.rigidbody2D.drag-=drag;
			collision.gameObject.rigidbody2D.mass-=mass;
		}
	
	}
	void OnCollisionExit2D(Collision2D collision){
		if(collision.gameObject.rigidbody2D!=null){
			collision.gameObject.rigidbody2D.drag+=drag;
			collision.gameObject.rigidbody2D.mass+=mass;
		}
	
	}
}
