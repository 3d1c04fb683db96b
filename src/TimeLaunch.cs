/*
 * Spawner that clones target every nextTime seconds after firstTime, under the spawner's parent.
 * The sign of its localScale.x picks the side. With a positive sign, clones appear at the
 * template's position; otherwise they are mirrored across the spawner, with z rotation negated and
 * scale Tools.Fan.
 */
using UnityEngine;

/// <summary>
/// 定时发射怪物
/// </summary>
public class TimeLaunch : MonoBehaviour {
	public float firstTime;
	public float nextTime;
	public Vector2 startPoint;
	public GameObject target;
	void Start () {
		InvokeRepeating("timeFunction",firstTime,nextTime);
	}
	void Awake() {
		// The template stays inactive and serves only as a source; each clone is activated in
		// timeFunction.
		target.SetActive(false);
	}
	void Update () {
	}
	
	void launch() {
	}
	void timeFunction() {
		GameObject g = Instantiate(target) as GameObject;
		
		g.transform.parent = transform.parent;
		float direction = Mathf.Sign(transform.localScale.x);
		if(direction == 1) {
			g.transform.position = target.transform.position;
		}else {
			g.transform.position = new Vector3(transform.position.x - target.transform.localPosition.x,target.transform.position.y,0);
			g.transform.eulerAngles = new Vector3(0,0,g.transform.eulerAngles.z * -1);
			g.transform.localScale = Tools.Fan;
		}
		g.transform.position = direction == 1 ?  target.transform.position :new Vector3(transform.position.x - target.transform.localPosition.x,target.transform.position.y,0);
		g.SetActive(true);
	}
}
