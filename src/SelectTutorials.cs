/*
 * Entering the trigger asks Main to show the tutorial with this index.
 */
using UnityEngine;

public class SelectTutorials : MonoBehaviour {
	public int index;
	void Start () {
	}
	void Update () {
	}
	void OnTriggerEnter2D(Collider2D collision) {
		Main.current.showTutorials(index);
	}
}
