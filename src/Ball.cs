using UnityEngine;

public class Ball : MonoBehaviour {

	public Vector2 centerOfMass = new Vector2(0.3f,0.3f);

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {


		// The offset is in world axes, converted to local space every frame so it stays put while
		// the ball rotates.
		rigidbody2D.centerOfMass=transform.InverseTransformPoint(transform.position+(Vector3)centerOfMass);

	}
}
