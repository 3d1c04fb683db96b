/*
 * Holds direction values in param; randomLanunch has no body.
 */
using UnityEngine;

public class RandomLanunch : MonoBehaviour {
	//发射方向
	public float[] param;
	void Start () {
	}
	void Update () {
	
	}
	void randomLanunch() {
	}
}
