using UnityEngine;

public class DestroyMessage : MonoBehaviour {

	// Use this for initialization
	public GameObject target;
	public string funName;

	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Tells target that this object is gone; target must be set.
	/// </summary>
	void OnDestroy(){
		target.SendMessage(funName,SendMessageOptions.DontRequireReceiver);
		Debug.Log("zzz");
	}
}
