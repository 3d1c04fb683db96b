/*
 * Keeps a set of summoned copies alive. Awake deactivates the template objects in copys and
 * allocates a child array whose slots match them one to one. While enabled, a timer repeating
 * every nextTime seconds turns the Animator and SpriteRenderer back on whenever any slot is empty.
 * zhaohuan fills each empty slot with a fresh clone placed under target's parent, and finish hides
 * the sprite again.
 */
using UnityEngine;

public class BossTwo : MonoBehaviour {
	public GameObject[] copys;
	GameObject[] child;
	Animator anim;
	SpriteRenderer  spriteRenderer;
	public float nextTime=1;
	public GameObject target;
	void Awake(){
		Tools.setActive(copys,false);
		child=new GameObject[copys.Length];
		anim=GetComponent<Animator>();
		spriteRenderer=GetComponent<SpriteRenderer>();
	}
	void Start () {
	
	}
	
	void OnEnable(){
		InvokeRepeating("timeFunction",nextTime,nextTime);
	}
	void OnDisable(){
		CancelInvoke();
	}
	
	void Update () {
	
	}
	
	void zhaohuan(){
		for(int i=0,j=copys.Length;i<j;i++){
			// Unity's overloaded == treats a destroyed clone as null, so a slot refills once its
			// copy is destroyed.
			if(child[i]==null ){
				GameObject template=copys[i];
				GameObject o=(GameObject)GameObject.Instantiate(template);
				o.transform.parent=target.transform.parent;
				// A negative x scale means this object faces left; the clone's x is then mirrored
				// from the template's local x, its z rotation negated and its scale set to
				// Tools.Fan.
				var direction=Mathf.Sign(transform.localScale.x);
				if(direction==1 ){
					o.transform.position =template.transform.position;
				}else{
					o.transform.position=new Vector3(transform.position.x-template.transform.localPosition.x,template.transform.position.y,0);
					o.transform.eulerAngles= new Vector3(0,0, o.transform.eulerAngles.z*-1);
					o.transform.localScale=Tools.Fan;
				}
				o.transform.position= direction==1?template.transform.position:new Vector3(target.transform.position.x-template.transform.localPosition.x,template.transform.position.y,0);
				o.SetActive(true);
				child[i]=o;
			}
		}
		
	}
	void finish (){
		anim.enabled=false;
		spriteRenderer.enabled=false;
	}
	void  timeFunction(){
		for(int i=0,j=copys.Length;i<j;i++){
			if(child[i]==null ){
				anim.enabled=true;
				spriteRenderer.enabled=true;
				break;
			}
		}
	}
}
