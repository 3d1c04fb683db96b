using UnityEngine;

/// <summary>
/// 怪物boss
/// </summary>
public class MonsterBoss : MonoBehaviour {
	/// <summary>
	/// Static and shared by every MonsterBoss. -1 means unset, as each play of the level leaves it,
	/// and the first Awake seeds it from initLife.
	/// </summary>
	public static int life = -1;
	public GameObject destroyTarget;
	public int initLife = 6;
	public string hitName;
	public float destroyTime = 0.54f;
	Animator buff;
	void Start () {
	
	}
	void Awake() {
		buff = transform.Find("buff").GetComponent<Animator>();
		destroyTarget = destroyTarget == null ? gameObject : destroyTarget;
		if(life == -1) {
			life = initLife;
		}
	}
	void Update () {
	
	}
	void play() {
		gameObject.AddComponent<Rigidbody2D>().AddForce(new Vector2 (Mathf.Sign(transform.localScale.x)*10,100));
		Invoke("dieFun",0.7f);
	}
	void dieFun() {
		SendMessage("die",SendMessageOptions.DontRequireReceiver);
		Destroy(destroyTarget);
	}
	void yanwu(GameObject obj) {
		buff.Play("yanwu");
	}
	void addLife(GameObject obj) {
	}
	void removeLife(GameObject obj) {
		life--;
		buff.Play("jizhong");
		if(!string.IsNullOrEmpty(hitName)) {
			GetComponent<Animator>().Play(hitName);
		}
		SendMessage("stop",destroyTime,SendMessageOptions.DontRequireReceiver);
		if(life == 0) {
			// Colliders go off so no further hits arrive during the death delay.
			collider2D.enabled = false;
			Collider2D[] colliders = GetComponentsInChildren<Collider2D>();
			foreach(Collider2D c in colliders) {
				c.enabled = false;
			}
			// Reset to -1 so the next boss to wake reseeds from its own initLife.
			life = -1;
			Invoke("play",destroyTime);
		}
	}
}
