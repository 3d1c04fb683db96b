using UnityEngine;

public class ChangeNameScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void loadScene(GameObject o)
	{

		// The name must be a build scene index; a non-numeric name makes int.Parse throw.
		Application.LoadLevel(int.Parse(o.name));

	}
}
