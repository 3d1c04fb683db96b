/*
 * Drives a rigidbody back and forth between its start position and a child named endPoint, which
 * Awake reads and then destroys; the first Flip targets endPoint.
 */
using UnityEngine;

public class FloatIsland : MonoBehaviour {
	public float speed=1;
	public float force=1000f;
	Vector3 startPoint;
	Vector3 endPoint;
	bool isFirst;
	Vector3 targetPoint;
	void Start () {
	
	}
	
	void Awake(){
		startPoint= transform.position;
		Transform end=transform.Find("endPoint");
		endPoint=end.position;Destroy(end.gameObject);
		Flip();
	}
	void Flip(){
		targetPoint=isFirst?startPoint:endPoint;
		isFirst=!isFirst;
	}

	void Update () {
	
	}
	void FixedUpdate () {
		// Within 0.2 units the target flips, and force is added only while horizontal speed is
		// below speed.
		if(Vector2.Distance(transform.position,targetPoint)<0.2f)
			Flip();
		if(Mathf.Abs(rigidbody2D.velocity.x)<speed)//如果快慢跟不上speed,那么就加力行走
			rigidbody2D.AddForce(Mathf.Sign(targetPoint.x-transform.position.x)*Vector2.right*force);//力量
		
	}
}
