/*
 * Patrols target between two points: startPoint, from a child named startPoint or else its own
 * position, and endPoint, from a child named endPoint. On arrival it swaps to the other end and
 * faces it by flipping x scale; ffff inverts which sign faces which way. As a bridge it carries
 * riders, meaning bodies touching it or added through addColloson, by the same displacement. stop
 * pauses movement for a given time.
 */
using UnityEngine;
using System.Collections.Generic;
public class Wander : MonoBehaviour {
	public bool isBridge;
	public GameObject target;
	public float speed=0.5f;
	bool isRun=true;
	Vector3 startPoint;
	Vector3 endPoint;
	Vector3 nextPoint;
	Vector3 offset;
	List<GameObject> riders;
	public bool ffff;
	void Start () {
		target.transform.localScale= new Vector3(nextPoint.x<target.transform.position.x?1:-1,1,1);
	}
	
	void Awake(){
		target=target==null?gameObject:target;
		Transform end=transform.Find("endPoint");
		endPoint= end.position;
		Transform start=transform.Find("startPoint");
		// With a start child the first leg heads to that child; otherwise it starts at its own
		// position heading to endPoint.
		if(start!=null){
			Debug.Log(1);
			startPoint=nextPoint=start.position;
		}else{
			startPoint= transform.position;
			nextPoint=endPoint;
		}
		if(isBridge  ){
			riders=new List<GameObject>();	
		}
	}
	
	void setSpeed(float s){
		speed=s;
	}
	
	void Update () {
		if(!isRun||speed==0)return;
		var distance= Vector3.Distance(target.transform.position,nextPoint);
		var step=Time.deltaTime*speed;
			// On an arrival frame it doesn't move; the remaining gap, shorter than one step, is
			// left and only the direction reverses.
			if(step>=distance){
				nextPoint=nextPoint==startPoint?endPoint:startPoint;
				if(!isBridge){
						if(ffff){
							target.transform.localScale=new Vector3( nextPoint.x<target.transform.position.x?-1:1,1,1);
					
						}else{
							target.transform.localScale=new Vector3(nextPoint.x<target.transform.position.x?1:-1,1,1);
						}
				}
			return;
		}
		offset=target.transform.position;
		// Lerp by step/distance moves exactly step units toward nextPoint, so speed is in units per
		// second.
		target.transform.position=Vector3.Lerp(target.transform.position,nextPoint,step/distance);
		// offset now holds this frame's displacement, applied below to each rider.
		offset=target.transform.position-offset;
		if(!isBridge) return;
		foreach(GameObject go in riders){
			go.transform.position+=offset;
		}
	}
	void OnCollisionEnter2D(Collision2D collision){
		if(!isBridge) return;
		riders.Add(collision.gameObject);
	}
	
	void OnCollisionExit2D(Collision2D collision){
		if(!isBridge) return;
		riders.Remove(collision.gameObject);
		
	}
	void addColloson(GameObject tar){
		if(!isBridge) return;
		riders.Add(tar);
	}
	
	
	void stop(float time){
		isRun=false;
		// If stop is called again before go runs, both pending go calls stay queued, and the
		// earlier one resumes movement first.
		Invoke("go",time);
		
	}
	void go(){
		isRun=true;
	}
}
