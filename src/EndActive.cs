/*
 * Deactivates either this object or backTarget through NGUITools when playEnd or backEnd is
 * called.
 */
using UnityEngine;

public class EndActive : MonoBehaviour {
	public GameObject backTarget;
	void Start () {
	
	}

	void Update () {
	
	}
	void playEnd(){
		NGUITools.SetActive(gameObject,false);
	}
	void backEnd(){
		NGUITools.SetActive(backTarget,false);
	}
}
