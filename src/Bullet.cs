/*
 * Moves a projectile along its facing until it reaches the speed cap and removes it after a timer.
 * A removeLife message destroys it, plays a sound and passes callName on to the given object.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	public float speed=1;
	public float force=100;
	public float destroyTime=2f;
	public string callName="removeLife";



	// Update is called once per frame
	void Update () {

	
	}
	void Start()
	{
		if(destroyTime!=0)Invoke("destroy",destroyTime);
	}
	void FixedUpdate () {
		// The force sign follows the sign of the x scale, so mirrored copies push left.
		if(Mathf.Abs(rigidbody2D.velocity.x)<speed)rigidbody2D.AddRelativeForce(new Vector2(Mathf.Sign(transform.localScale.x)*force,0));
	}
	void OnCollisionEnter2D(Collision2D collision)
	{
		Debug.Log(2);
	}
	void destroy()
	{
		CancelInvoke();
		Destroy(this.gameObject);

	}
	void removeLife(GameObject obj)
	{

		destroy();
		NGUITools.PlaySound(PlayerControl.current.sounds[3]);
		obj.SendMessage(callName,gameObject,SendMessageOptions.DontRequireReceiver);

	}
}
