using UnityEngine;

public class LoadScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

	}
	void OnTriggerEnter2D(Collider2D collision) {
		// Anything entering the trigger ends the level and loads the next scene.
		Main.current.nextScene();
		
	}
}
