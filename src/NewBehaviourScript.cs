using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	public GameObject target;
	int inside;
	void Start () {
		
	}
	void Awake()
	{
		// Without a target the parent is used, so the object must then have a parent.
		target= target==null?transform.parent.gameObject:target;

	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The target collider is on only while something is inside this trigger.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collision) {
		inside++;
		target.collider2D.enabled=true;
		
	}
	void OnTriggerExit2D(Collider2D collision) {
		inside--;
		target.collider2D.enabled=inside>0;
	
	}
}
