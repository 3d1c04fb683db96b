using UnityEngine;

public class DieNextScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Received by message: moves on through the loading screen to the next scene.
	/// </summary>
	void die () {
		Main.current.nextScene();

	}
}
