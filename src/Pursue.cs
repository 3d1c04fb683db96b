/*
 * Chases the current player. Each frame it flips vertically by the player's side, rotates toward
 * them and eases toward a point 0.2 above them; SmoothDamp treats speed as a smoothing time. It
 * destroys itself time seconds after being enabled.
 */
using UnityEngine;

public class Pursue : MonoBehaviour {
		public float speed=3;
		Vector3 velocity=Vector3.zero;
		Vector3 velocity2=Vector3.zero;
		public float time=5;

		void Start () {
	
	}
	
	void OnEnable(){
	
		InvokeRepeating("die",time,time);
	}
	void OnDisable(){
		CancelInvoke();
	}
	void die(){
		Destroy(gameObject);
	}

	void Update () {
		transform.localScale= new Vector3(-1, transform.position.x>PlayerControl.current.transform.position.x?-1:1,1);
		transform.eulerAngles = new Vector3(0f,0f,Angle(transform.position, PlayerControl.current.transform.position));
		transform.position= Vector3.SmoothDamp(transform.position,PlayerControl.current.transform.position+new Vector3(0,0.2f,0),ref velocity,speed);
	}
	/// <summary>
	/// Returns the counterclockwise angle from +x to pos2-pos1 in 0 to 360; the cross sign picks
	/// the side. For example, straight down gives cross 1, so 360-90=270.
	/// </summary>
	float Angle(Vector2 pos1,Vector2 pos2){ 
		Vector2 direction = pos2- pos1;
		Vector2 right = new Vector2(1,0); //向右方向 也可以改成水平方向pos2或pos1为基准
		float cross = Vector3.Cross(direction, right).z;
		float angle = Vector2.Angle(direction,right); //夹角
		if (cross > 0) angle = 360 - angle;
		return angle;
	}
}
