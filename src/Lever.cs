/*
 * Stores this object's HingeJoint2D, fetched in Awake, in the public hinge field.
 */
using UnityEngine;

public class Lever : MonoBehaviour {
	public HingeJoint2D hinge;
	void Start () {
	
	}

	void Update () {
	
	}
	void Awake(){
		hinge=GetComponent<HingeJoint2D>();
	}
}
