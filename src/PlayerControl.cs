/*
 * Drives the player character. UI button messages set movement, jump and attack requests. Update
 * measures height above the ground layer with a downward line cast. FixedUpdate turns this into
 * forces, speed limits, facing and animator parameters. Hits, pickups, poison and falls come in as
 * messages or public calls and change life, the bubble and the remaining restarts, which are
 * mirrored into Main.current.life. restGame resets physics and state for each try. When restarts
 * run out, newGame hands over to Main.playAgain.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {
	/// <summary>
	/// Set in Awake to the latest instance, so PlayerCamera and PursueX can find the player.
	/// </summary>
	public static PlayerControl current;
	public float moveForce = 300f;
	public float maxSpeed = 0.7f;
	public float jumpForce = 2000f;
	public bool facingRight = true;
	public bool jump = false;
	Animator anim;
	Vector2 initPosition;
	/// <summary>
	/// Restarts left. Each newGame call spends one and calls Main.playAgain once it is below 1, so
	/// starting at 4 gives five tries: 4→3→2→1→0, then playAgain.
	/// </summary>
	int restCount = 4;
	/// <summary>
	/// 1 means no bubble; 2 means paopao is shown. addLife stops at 2.
	/// </summary>
	int life = 1;
	GameObject paopao;
	/// <summary>
	/// Flips on each jump to alternate the tiao1 and tiao2 triggers.
	/// </summary>
	bool jumpIndex;
	/// <summary>
	/// Distance down to the ground layer, or 1 when the cast to y -2.5 hits nothing. Below 0.1
	/// counts as grounded for jumping and for poison to take hold.
	/// </summary>
	public float high;
	Animator buff;
	CircleCollider2D mcollider;
	public AudioClip[] sounds;
	float horizontal = 0;
	public GameObject danyao;
	GameObject penSe;
	/// <summary>
	/// isReveres swaps the left and right keys. landReveres holds poison picked up in the air until
	/// the player lands.
	/// </summary>
	bool isReveres;
	bool landReveres;
	/// <summary>
	/// While true, removeLife and reveres are ignored. It is set for 4 s after a restart and 2 s
	/// after a hit.
	/// </summary>
	bool noLife;
	void Awake() {
		current = this;
		anim = GetComponent<Animator>();
		paopao = transform.Find("paopao").gameObject;
		buff = transform.Find("buff").GetComponent<Animator>();
		initPosition = transform.position;
		mcollider = GetComponent<CircleCollider2D>();
		penSe = transform.Find("penSe").gameObject;
		restGame();
	}
	void Start() {
		showLife();
	}
	#region
	void restGame() {
		isReveres = false;
		landReveres = false;
		buff.SetBool("zhongdu",isReveres);
		buff.Play("kong");
		// Drops pending newGame, falseNoLife, stopReveres and initTween calls from the previous
		// try.
		CancelInvoke();
		anim.enabled = true;
		life = 1;
		
		paopao.SetActive(life > 1);
		paopao.GetComponent<Animator>().enabled = true;
		
		
		anim.SetInteger("life",life);
		this.rigidbody2D.angularDrag = 60f;
		this.rigidbody2D.mass = 10f;
		this.rigidbody2D.centerOfMass = new Vector2(0f,0f);
		// Heavy drag keeps the player almost still at restart until initTween lowers it to 1 after
		// 2 s.
		this.rigidbody2D.drag = 30f;
		this.rigidbody2D.sleepMode = RigidbodySleepMode2D.StartAwake;
		this.rigidbody2D.fixedAngle = true;
		
		collider2D.enabled = true;
		// Keeps x and puts the player back at height 0.8.
		transform.position = new Vector3(transform.position.x,0.8f,0);
		anim.Play("daiji");
		rigidbody2D.isKinematic = false;
		CancelInvoke();
		noLife = true;
		Invoke("falseNoLife",4);
		
		Invoke("initTween",2f);
	}
	void newGame() {
		if(restCount < 1) {
			Main.current.playAgain(gameObject);
		}else {
			restCount --;
			showLife();
			restGame();
		}
	}
	public void addRestCount() {
		restCount ++;
		showLife();
	}
	void showLife() {
		Main.current.life = restCount;
	}
	void initTween() {
		this.rigidbody2D.drag = 1f;
	}
	void falseNoLife() {
		this.rigidbody2D.drag = 1f;
		noLife = false;
	}
	#endregion
	void Update () {
		Vector2 end = new Vector2(transform.position.x,-2.5f);
		// The mask holds only the pengzhuang layer, bit 15.
		RaycastHit2D hit = Physics2D.Linecast(transform.position,end,1 << (int)Tools.LayerName.pengzhuang);
		if(hit.collider == null) {
			high = 1;
		Debug.DrawLine(transform.position,new Vector3(transform.position.x,-1),Color.white);
		}else {
			high = transform.position.y - hit.point.y;
			if(high == 0) {
			}
		Debug.DrawLine(transform.position,hit.point,Color.white);
		}
		
		// Poison picked up in the air swaps the controls only once the player is near the ground.
		if(high < 0.1f && landReveres) {
			landReveres = false;
			isReveres = true;
		}
	}
	#region
	/// <summary>
	/// 向右运动
	/// </summary>
	void keyNextPress(GameObject o) {
		// While poisoned, the right key moves left; keyBackPress mirrors this.
		horizontal = isReveres ? -1f : 1f;
	}
	/// <summary>
	/// 向左运动
	/// </summary>
	void keyBackPress(GameObject o) {
		horizontal = isReveres ? 1f : -1f;
	}
	/// <summary>
	/// 停止运动.
	/// </summary>
	void keyRelease(GameObject o) {
		horizontal = 0;
	}
	
	/// <summary>
	/// 攻击
	/// </summary>
	void keyA(GameObject o) {
		
		AnimatorStateInfo state = anim.GetCurrentAnimatorStateInfo(0);
		// The animator state tag picks the attack. shouzi casts a short line against the caihong
		// layer; pangzi spawns a danyao copy; any other state does nothing.
		if(state.IsTag("shouzi")) {
			
			// Line from 0.2 above the centre to 0.3 units ahead in the facing direction.
			Vector2 end = new Vector2(transform.position.x + (facingRight ? 0.3f : -0.3f),transform.position.y+0.2f);
			RaycastHit2D hit = Physics2D.Linecast(new Vector2(transform.position.x ,transform.position.y+0.2f),end,1 << (int)Tools.LayerName.caihong);
			
			// With no hit, hit.point is zero, so the collider null check decides, not the distance.
			if(hit.collider != null && Mathf.Abs(hit.point.x - transform.position.x) < 0.5f) {
				// Passes the hit on as a trigger entry carrying this collider, then sets zidan to
				// 1 and shows penSe.
				hit.collider.SendMessage("OnTriggerEnter2D",collider2D,SendMessageOptions.DontRequireReceiver);
				anim.SetInteger("zidan",1);
				
				penSe.SetActive(true);
			}
			NGUITools.PlaySound(sounds[4]);
			anim.SetTrigger("xiyanse");
		
		}else if(state.IsTag("pangzi")){
			
			GameObject bullet = Instantiate(danyao) as GameObject;
			
			// When facing right, the copy goes to the player's x minus the template's local x,
			// with its z rotation negated and scale set to Tools.Fan; otherwise it takes the
			// template's world position.
			bullet.transform.parent = gameObject.transform.parent;
			if(facingRight) {
				bullet.transform.position = new Vector3(transform.position.x - danyao.transform.localPosition.x,danyao.transform.position.y,0);
				bullet.transform.eulerAngles = new Vector3(0,0,bullet.transform.eulerAngles.z * -1);
				bullet.transform.localScale = Tools.Fan;
				
			}else {
				bullet.transform.position = danyao.transform.position;
			}
			NGUITools.PlaySound(sounds[2]);
			bullet.SetActive(true);
			
			anim.SetInteger("zidan",0);
			anim.SetTrigger("fashe");
			
		}
		
	}
	/// <summary>
	/// 跳跃
	/// </summary>
	void keyB(GameObject o) {
		// A jump is accepted only near the ground; FixedUpdate consumes the flag.
		if(high < 0.1f) {
			jump = true;
		}
	}
	
	void FixedUpdate () {
		// Input has no effect while the beijizhong hit animation plays.
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("beijizhong")) {
			return;
		}
		anim.SetFloat("Speed", Mathf.Abs( horizontal));
		anim.SetFloat("high",high);
		// Pushes only while speed along the input is below maxSpeed. With horizontal 1 and
		// velocity.x 0.8, the product 0.8 is not below 0.7, so there is no push.
		if ( horizontal * this.rigidbody2D.velocity.x < maxSpeed)
			this.rigidbody2D.AddForce(Vector2.right * horizontal * moveForce);
		// Any overshoot is clamped to ±maxSpeed, and vertical speed is kept.
		if (Mathf.Abs(this.rigidbody2D.velocity.x) > maxSpeed)
			this.rigidbody2D.velocity = new Vector2(Mathf.Sign(this.rigidbody2D.velocity.x) * maxSpeed, this.rigidbody2D.velocity.y);
		if (horizontal > 0f && !facingRight)
			Flip();
		else if (horizontal < 0f && facingRight)
			Flip();
		
		if (jump){
			jump = false;
			jumpIndex = !jumpIndex;
			anim.SetTrigger("tiao" + (jumpIndex?"1":"2"));
			NGUITools.PlaySound(sounds[0]);
			// The jump force is added once per accepted press, inside the physics step.
			this.rigidbody2D.AddForce(new Vector2 (0,jumpForce));
		}
		anim.SetFloat("Y",this.rigidbody2D.velocity.y);
		anim.SetFloat("X",this.rigidbody2D.velocity.x);
		if(Input.GetButtonDown("A")) {
			keyA(gameObject);
		}
	}
	private void Flip() {
		facingRight = !facingRight;
		Vector3 theScale = transform.localScale;
		// Facing is stored as the sign of localScale.x, which removeLife reads for knockback
		// direction.
		theScale.x *= -1;
		transform.localScale = theScale;
	}
	#endregion
	#region
	/// <summary>
	/// Water fall: drag 8 slows the body while the diaoluoShui animation plays.
	/// </summary>
	public void diaoluoShui() {
		NGUITools.PlaySound(sounds[1]);
		rigidbody2D.drag = 8;
		anim.Play("diaoluoShui");
	}
	
	/// <summary>
	/// Cliff fall: freezes animation and physics and calls newGame after 1 s.
	/// </summary>
	public void xuanya() {
		NGUITools.PlaySound(sounds[1]);
		paopao.SetActive(false);
		
		buff.Play("diaoluosi");
		Invoke("newGame",1f);
		anim.enabled = false;
		rigidbody2D.isKinematic = true;
	}
	#endregion
	#region
	void OnCollisionEnter2D(Collision2D collision) {
		
	}
	/// <summary>
	/// Poison message. It is ignored during the grace period, waits for landing to take hold, and
	/// restarts the 5 s cure timer if it comes again.
	/// </summary>
	void reveres(GameObject o) {
		if(noLife) {
			return;
		}
		landReveres = true;
		buff.SetBool("zhongdu",true);
		CancelInvoke("stopReveres");
		Invoke("stopReveres",5);
	}
	void stopReveres() {
		landReveres = false;
		isReveres = false;
		buff.SetBool("zhongdu",isReveres);
		
		
	}
	void addLife(GameObject obj) {
		// Only one extra life, shown as paopao, can be held.
		if(life > 1) {
			return;
		}
		life ++;
		
		paopao.SetActive(true);
		
		anim.SetInteger("life",life);
	}
	void dieSound() {
		NGUITools.PlaySound(sounds[1]);
	}
	void removeLife(GameObject obj) {
		if(noLife) {
			return;
		}
		NGUITools.PlaySound(sounds[3]);
		// Knockback: 4×moveForce along the sign of localScale.x (1200 with defaults) and -500
		// vertically when scale y is positive.
		this.rigidbody2D.AddForce(new Vector2 (Mathf.Sign(transform.localScale.x)*4*moveForce,Mathf.Sign(transform.localScale.y )*-500));
		life --;
		paopao.SetActive(life > 1);
		
		
		anim.SetInteger("life",life);
		anim.Play("beijizhong");
		buff.Play("jizhong");
		// At 0 life this only plays the death sound. Otherwise 2 s of grace follow.
		if(life < 1) {
			NGUITools.PlaySound(sounds[1]);
					
		}else {
			noLife = true;
			Invoke("falseNoLife",2);
		}
	}
	#endregion
}
