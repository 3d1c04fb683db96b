/*
 * Spawns a copy of the template at a given index under this object's parent, mirrored when this
 * object's x scale is negative. Both launch and randomLaunch go through trueLaunch; for
 * randomLaunch it also sets the StartTime time to a random value between 0.1 and 1.
 */
using UnityEngine;

public class FunctionLaunchs : MonoBehaviour {


	public GameObject[] targets;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	void Awake () {
		Tools.setActive(targets,false);
	}

	void trueLaunch(int i,bool randomTime)
	{
		GameObject target=targets[i];
		GameObject bullet = GameObject.Instantiate(target) as GameObject;
		
		
		bullet.transform.parent =transform.parent;
		float direction=Mathf.Sign(transform.localScale.x);

		
		
		// With direction -1, x is mirrored about this object's x, and y still follows the
		// template.
		bullet.transform.position=direction==1?target.transform.position:new Vector3(transform.position.x-target.transform.localPosition.x,target.transform.position.y,0);
		
		if(direction!=1)
		{
			bullet.transform.eulerAngles =new Vector3(0,0,bullet.transform.eulerAngles.z*-1f);
			
			bullet.transform.localScale=Tools.Fan;
		}
		

		if(randomTime){
			StartTime startTime=bullet.GetComponent<StartTime>();
			if(startTime==null)startTime=	bullet.AddComponent<StartTime>();
			startTime.time=Random.Range(0.1f,1f);

		}

		
		bullet.SetActive(true);

	}
	void randomLaunch(int i)
	{


		trueLaunch(i,true);
	}
	void launch(int i)
	{
		trueLaunch(i,false);
		
	}
}
