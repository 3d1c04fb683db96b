/*
 * Component whose Start and Update are both empty.
 */
using UnityEngine;

public class OnPlayMessage : MonoBehaviour {
	void Start () {
	}
	void Update () {
	}
}
