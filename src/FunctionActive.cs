/*
 * Shows one target by index on request. randomActive first sets the time of its StartTime
 * component, adding one if absent, to a random value between 0.1 and randomTime.
 */
using UnityEngine;

public class FunctionActive : MonoBehaviour {

	public GameObject[] targets;

	public float randomTime=2f;
	// Use this for initialization
	void Start () {
	
	}

	void Awake () {
		Tools.setActive(targets,false);
	}


	void Update () {
	
	}
	void randomActive(int i)
	{


		GameObject bullet=targets[i];
		StartTime startTime=bullet.GetComponent<StartTime>();
		if(startTime==null)startTime=	bullet.AddComponent<StartTime>();
		startTime.time=Random.Range(0.1f,randomTime);
		
		bullet.SetActive(true);
	}
	void setActive(int i)
	{
		
		targets[i].SetActive(true);
	}
}
