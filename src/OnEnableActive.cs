/*
 * Each enable turns on every trueObject and then turns off every falseObject, skipping nulls.
 */
using UnityEngine;

public class OnEnableActive : MonoBehaviour {
	public GameObject[] trueObject;
	public GameObject[] falseObject;
	void Start () {
	
	}
	void Update () {
	
	}
	void OnEnable() {
		Tools.setActive(trueObject,true);
		Tools.setActive(falseObject,false);
	}
}
