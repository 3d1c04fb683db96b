using UnityEngine;

public class Config : MonoBehaviour {

	/// <summary>
	/// Scene index per level, looked up by Main.points when a level is replayed.
	/// </summary>
	static public int[] GK =new int[]{0,1,6,11,15};

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
