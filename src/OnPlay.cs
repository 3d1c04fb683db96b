/*
 * Plays an animation state on target when something enters this trigger or collider, or leaves it
 * when isEnter is false. It first plays sound if one is set, may wait invokeTime seconds before
 * playing, and can destroy destroyTarget destroyTime seconds after the animation starts.
 */
using UnityEngine;

public class OnPlay : MonoBehaviour {
	public GameObject target;
	public GameObject destroyTarget;
	public string actionName;
	public float invokeTime;
	public float destroyTime;
	public AudioClip sound;
	public bool isEnter=true;
	private Animator anim;
	// Use this for initialization
	void Start () {
		// Unset fields default to this object, and an empty action name defaults to this object's
		// name, so the state must then carry that name.
		target=target==null?gameObject:target;
		destroyTarget=destroyTarget==null?gameObject:destroyTarget;
		actionName=string.IsNullOrEmpty(actionName)?gameObject.name:actionName;
		anim=target.GetComponent<Animator>();
	}
	// Update is called once per frame
	void Update () {
	
	}
	void playSound(){
		if(sound!=null)
		NGUITools.PlaySound(sound);
	}
	void OnTriggerEnter2D(Collider2D collision){
		if(isEnter){
			playSound();
		// A positive delay defers onPlayAction through Invoke, while zero or a negative value runs
		// it at once; repeated hits queue one invocation each.
		if(invokeTime>0){
			Invoke("onPlayAction",invokeTime);
		}else{
			onPlayAction();
		}}
	}
	
	void OnCollisionEnter2D(Collision2D collision){
		if(isEnter){
			playSound();
			if(invokeTime>0){
			Invoke("onPlayAction",invokeTime);
		}else{
			onPlayAction();
		}
		}
	}
	
	void OnTriggerExit2D(Collider2D collision){
		if(!isEnter){
			playSound();
		if(invokeTime>0){
			Invoke("onPlayAction",invokeTime);
		}else{
			onPlayAction();
		}}
	}
	
	void OnCollisionExit2D(Collision2D collision){
		if(!isEnter){
			playSound();
			if(invokeTime>0){
			Invoke("onPlayAction",invokeTime);
		}else{
			onPlayAction();
		}
		}
	}
	
	void onPlayAction(){
		anim.Play(actionName);
		if(destroyTime>0){
			Invoke("destroy",destroyTime);
		}
	}
	
	void destroy(){
		Destroy(destroyTarget);
	}
}
