/*
 * Walks back and forth horizontally between its start and a child endPoint, which is read, kept at
 * the start's height and then destroyed. Every time seconds it plays a random state from action;
 * speed uses the same index, starting at 0, so it needs at least as many entries as action.
 */
using UnityEngine;

public class WanderAction : MonoBehaviour {
	public float time=3;
	public float[] speed;
	public string[] action;
	bool isRun=true;
	Vector3 startPoint;
	Vector3 endPoint;
	int index;
	Animator anim;
	Vector3 offset;
	
	void Start () {
		InvokeRepeating("timeFunction",time,time);
	}
	void Awake(){
		anim=GetComponent<Animator>();
		startPoint=transform.position;
		Transform end=transform.Find("endPoint");
		endPoint= new Vector3(end.position.x,transform.position.y,0);Destroy(end.gameObject);
	}
	
	
	void timeFunction(){
		index=Random.Range(0,action.Length);
		anim.Play(action[index]);
	}
	void Update () {
		if(!isRun) return; 
		var distance= Vector3.Distance(transform.position,endPoint);
		var step=Time.deltaTime*speed[index];
		// On arrival the two endpoints swap, so the next frame heads back.
		if(step>=distance){
			Vector3 v=startPoint;
			startPoint=endPoint;
			endPoint=v;
			return;
		}
		offset=transform.position;
		transform.position=Vector3.Lerp(transform.position,endPoint,step/distance);
		offset=transform.position-offset;
	}
	
	void stop(){
		isRun=false;
		
	}

}
