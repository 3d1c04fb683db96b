/*
 * Handles hits on an enemy that needs a child named buff with an Animator. Each removeLife call
 * decrements life, plays hit animations and sends stop with destroyTime. When life reaches exactly
 * zero, every collider is disabled; after destroyTime a new Rigidbody2D knocks it up and toward
 * its facing, then 0.7 s later it sends die and destroys destroyTarget.
 */
using UnityEngine;

public class Monster : MonoBehaviour {
	public int life=1;
	public float destroyTime=0.54f;
	public GameObject destroyTarget;
	public string hitName;
	Animator buff;
	void Start () {
	
	}
	
	void Awake(){
		buff=transform.Find("buff").GetComponent<Animator>();
		// Falls back to this object when no destroy target is set.
		destroyTarget=destroyTarget==null?gameObject:destroyTarget;
	}

	void Update () {
	
	}
	
	void play(){
		gameObject.AddComponent<Rigidbody2D>().AddForce(new Vector2(Mathf.Sign(transform.localScale.x)*10,100));
		Invoke("dieFun",0.7f);
	}
	void dieFun(){
		SendMessage("die",SendMessageOptions.DontRequireReceiver);
		Destroy(destroyTarget);
	}
	
	void yanwu(GameObject obj){
		buff.Play("yanwu");
	}
	
	void addLife(GameObject obj){
	}
	
	void removeLife(GameObject obj){
		life--;
		buff.Play("jizhong");
		if(!string.IsNullOrEmpty(hitName))
			GetComponent<Animator>().Play(hitName);
		SendMessage("stop",destroyTime,SendMessageOptions.DontRequireReceiver);
		if(life==0){
			collider2D.enabled=false;
			Collider2D[] colliders=GetComponentsInChildren<Collider2D>();
			foreach(Collider2D c in colliders){
				c.enabled=false;
			}
			Invoke("play",destroyTime);
		}
	}
}
