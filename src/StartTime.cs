/*
 * Delays an object's appearance: an enable with nonzero time hides the object again and
 * reactivates it after time seconds.
 */
using UnityEngine;

/// <summary>
/// 隔了指定时间播放动画
/// </summary>
public class StartTime : MonoBehaviour {
	public float time;
	
	bool isActive;
		
	void Start () {
	}
	void Awake() {
	}
	void OnEnable() {
		CancelInvoke();
		if(time != 0 && !isActive) {
			Invoke("startAni",time);
			// isActive is set only after this, so the OnDisable fired here sees false and leaves
			// the Invoke pending. The reactivation then skips the delay, and a later disable
			// clears isActive so the next enable delays again.
			gameObject.SetActive(false);
			isActive = true;
		}
	}
	void OnDisable() {
		if(isActive) {
			CancelInvoke();
			isActive = false;
		}
	}
	void startAni() {
		gameObject.SetActive(true);
	}
	void Update () {
	}
}
