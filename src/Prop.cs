/*
 * Acts on whatever touches this object, by collision or trigger, according to id. It may send
 * addLife, removeLife, reveres or destroy to the other object, passing itself, destroy itself, or
 * call methods on PlayerControl.current.
 */
using UnityEngine;

public class Prop : MonoBehaviour {
	public enum PropType{
		paopao,//泡泡
		shangHai,//伤害
		fanxiang,//反向
		xiaoshi,//陷阱消失
		destroy,//销毁
		diaoluoShui,//掉落水中
		xuanya,//悬崖
		jiaXin,//加心
	}
	public PropType  id=PropType.paopao;
	// Use this for initialization
	
	void Start () {
	
	}
	void Awake(){
	}
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter2D(Collision2D collision){
		go(collision.gameObject);
	}
	/// <summary>
	/// Messages use DontRequireReceiver, so an object without the matching handler is silently
	/// skipped.
	/// </summary>
	void go(GameObject collision){
		switch(id){
		case PropType.paopao:
			collision.SendMessage("addLife",gameObject,SendMessageOptions.DontRequireReceiver);
			// Bubble props are consumed on first contact, while damage props stay and hit again on
			// each new contact.
			Destroy(gameObject);
			break;
		case PropType.shangHai:
			collision.SendMessage("removeLife",gameObject,SendMessageOptions.DontRequireReceiver);
			break;
		case PropType.fanxiang:
			collision.SendMessage("reveres",gameObject,SendMessageOptions.DontRequireReceiver);
			break;
		case PropType.xiaoshi:
			collision.SendMessage("destroy",gameObject,SendMessageOptions.DontRequireReceiver);
			break;
		case PropType.destroy:
			Destroy(gameObject);
			break;
		case PropType.diaoluoShui:
			// These cases act on the current player whatever object touched the prop.
			PlayerControl.current.diaoluoShui();
			break;
		case PropType.xuanya:
			PlayerControl.current.xuanya();
			break;
		case PropType.jiaXin:
			PlayerControl.current. addRestCount();
			Destroy(gameObject);
			break;
		}
	}
	void OnTriggerEnter2D(Collider2D collision){
		go(collision.gameObject);
	}
}
