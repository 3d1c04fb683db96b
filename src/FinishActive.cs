using UnityEngine;

public class FinishActive : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void finish()
	{
		// Hides this object when a finish message arrives.
		gameObject.SetActive(false);
		
	}
}
