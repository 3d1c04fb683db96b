using UnityEngine;

public class FunctionProp : MonoBehaviour {
	public Prop.PropType id;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Adds a Prop with this id only once; later calls keep the existing one.
	/// </summary>
	void addProp(){
		Prop prop=gameObject.GetComponent<Prop>();
		if(prop==null){
			prop=gameObject.AddComponent<Prop>();
			prop.id=id;	
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
