/*
 * Camera that follows the current player on x only. It stays ahead of the player by playerOff and
 * is clamped between min and finishObject's x minus min.
 */
using UnityEngine;
public class PlayerCamera : MonoBehaviour {
	public GameObject finishObject;
	Vector3 refZero = Vector3.zero;
	BoxCollider2D showObject;
	float max;
	float min;
	float playerOff;
	Camera pCamera;
	void Start () {
	}
	void Awake() {
		pCamera = GetComponent<Camera>();
		// min is the negated world x of the screen's left edge, read before orthographicSize
		// changes to 1. The child trigger box below is sized to twice it.
		min = - pCamera.ScreenToWorldPoint(Vector3.zero).x;
		max = finishObject.transform.position.x - min;
		showObject = transform.Find("GameObject").GetComponent<BoxCollider2D>();
		showObject.size = new Vector2(min *2,2);
		pCamera.orthographicSize = 1f;
		playerOff = min * 0.5f;
	}
	
	void Update () {
		if(PlayerControl.current != null) {
			Transform tf = PlayerControl.current.transform;
			float x = tf.position.x + playerOff;
			x = Mathf.Min(Mathf.Max(min,x),max);
			transform.position = new Vector3(x ,0,transform.position.z);
		}
	}
}
