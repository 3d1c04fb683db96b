/*
 * Spawns copies of a template that is switched off in Awake. Each copy goes under this object's
 * parent and is mirrored when this object's x scale is negative.
 */
using UnityEngine;

public class FunctionLaunch : MonoBehaviour {

	public int index;

	public GameObject target;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
	
	}
	void Awake () {
		target.SetActive(false);
	}


	void launch(int i)
	{

		GameObject bullet = GameObject.Instantiate(target) as GameObject;
		
		
		bullet.transform.parent =transform.parent;
		float direction=Mathf.Sign(transform.localScale.x);
		if(direction==1){
			bullet.transform.position=target.transform.position;
		}else{
			// Mirrors the template's local x offset about this object's x; for example, x 5 with
			// offset 2 gives 3.
			bullet.transform.position=new Vector3(transform.position.x-target.transform.localPosition.x,target.transform.position.y,0);
			
			bullet.transform.eulerAngles =new Vector3(0,0,bullet.transform.eulerAngles.z*-1f);
			
			bullet.transform.localScale=Tools.Fan;
		}
		
		
		

		bullet.SetActive(true);
	}
}
