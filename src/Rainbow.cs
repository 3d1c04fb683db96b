/*
 * Fires the animator's tu trigger every time seconds. A trigger entry stops that cycle and lowers
 * count. The entry that brings count to 0 schedules restFunction after restTime, which sets count
 * back to 1 and restarts the cycle.
 */
using UnityEngine;

public class Rainbow : MonoBehaviour {
	Animator ani;
	public float time = 2f;
	public float restTime = 4f;
	int count = 1;
	void Start () {
	
	}
	void Awake() {
		ani = GetComponent<Animator>();
		InvokeRepeating("timeFunction",time,time);
	}
	
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D collision) {
		
		CancelInvoke("timeFunction");
		count --;
		if(count == 0) {
			Invoke("restFunction",restTime);
		}
		ani.SetInteger("count",count);
	}
	void timeFunction() {
		ani.SetTrigger("tu");
	}
	void restFunction() {
		count = 1;
		ani.SetInteger("count",count);
		InvokeRepeating("timeFunction",time,time);
	}
}
