/*
 * Makes a collider one-way from above. It stays a trigger until a rigidbody enters while falling,
 * then turns solid and sends addColloson, and becomes a trigger again once contact ends.
 */
using UnityEngine;

public class Crawl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		collider2D.isTrigger=true;
	
	}

	void OnEnable()
	{



	}

	void OnDisable()
	{


	}
	void OnTriggerEnter2D (Collider2D collision) {
		if(collision.rigidbody2D){
			if(collision.rigidbody2D.velocity.y<0){
			collider2D.isTrigger=false;
			gameObject.SendMessage("addColloson",collision.gameObject,SendMessageOptions.DontRequireReceiver);
			}

		}
		
	}
	void OnCollisionExit2D(Collision2D collision)
	{
		collider2D.isTrigger=true;
	}
}
