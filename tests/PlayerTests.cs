/*
 * Drives a player inside a freshly built level with simulated button clicks, sent messages and
 * elapsed frames, then checks its animator parameters, rigidbody state and the on-screen life
 * text. The constructor resets the scene, builds the level and lets 4.125 seconds of frames run
 * before reading PlayerControl.current. It then caches that player's animator, body and the
 * animator on its "buff" child. The helpers Run, Send and PutAt are shared by every test, so any
 * change to their timing shifts the expectations in all of them.
 */
using UnityEngine;
using Xunit;
using static Scene;
using static Xunit.Assert;
using static Prop.PropType;

public class PlayerTests {
	Level level;
	PlayerControl player;
	Rigidbody2D body;
	Animator anim, buff;

	public PlayerTests() {
		Reset();
		level = new Level();
		Frames(4.125f);
		player = PlayerControl.current;
		anim = player.GetComponent<Animator>();
		body = player.rigidbody2D;
		buff = player.transform.Find("buff").GetComponent<Animator>();
	}

	/// <summary>
	/// Returns the horizontal displacement over half a second after one click, so its sign gives
	/// the direction. It also asserts that the speed lies between 0.01 and maxSpeed.
	/// </summary>
	float Run(GameObject button) {
		float x = player.transform.position.x;
		Click(button);
		Frames(0.5f);
		InRange(Mathf.Abs(body.velocity.x),0.01f,player.maxSpeed);
		return player.transform.position.x - x;
	}

	void Send(string message) {
		player.SendMessage(message,level.root);
	}

	/// <summary>
	/// J10 reads high back as exactly the height passed here, so the tests treat y = 0.8 as the
	/// ground. The velocity is zeroed so an earlier fall or run does not carry into the next check.
	/// </summary>
	void PutAt(float height) {
		player.transform.position = new Vector3(player.transform.position.x,0.8f + height,0);
		body.velocity = Vector2.zero;
		Frames(0.125f);
	}

	[Fact]
	public void J09_keys_push_up_to_max_speed_flip_the_facing_and_not_while_hit() {
		True(Run(level.right) > 0 && player.facingRight);
		True(Run(level.left) < 0 && !player.facingRight);
		Equal(-1,player.transform.localScale.x);
		// Once hit, the right key must neither turn the player nor overcome the leftward velocity.
		Send("removeLife");
		Click(level.right);
		Frames(0.5f);
		True(!player.facingRight && body.velocity.x < 0);
	}

	[Fact]
	public void J10_a_jump_is_taken_within_0_1_of_the_ground_with_tiao1_and_tiao2_in_turn() {
		Equal(0,player.high,3);
		Click(level.jump);
		Frames(0.125f);
		True(anim.GetBool("tiao1") && body.velocity.y > 0);
		// At 0.11 above the ground the player is outside the 0.1 window, so the second jump must
		// not set tiao2. At 0.09 it is inside the window.
		PutAt(0.11f);
		Equal(0.11f,player.high,3);
		Click(level.jump);
		Frames(0.125f);
		False(anim.GetBool("tiao2"));
		PutAt(0.09f);
		Click(level.jump);
		Frames(0.125f);
		True(anim.GetBool("tiao2"));
	}

	[Fact]
	public void J11_attack_hits_a_layer_12_object_ahead_or_fires_a_danyao_copy() {
		GameObject root = Go("target");
		OnActiveChild target = Add<OnActiveChild>(root,"target",(int)Tools.LayerName.caihong);
		target.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.1f,0.5f);
		target.transform.position = player.transform.position + new Vector3(0.25f,0.2f,0);
		target.target = Go("shown",root);
		root.SetActive(true);
		// The target is placed 0.25 ahead on the caihong layer. In the shouzi state an attack
		// shows the target's object, sets zidan to 1 and shows penSe.
		anim.Play("shouzi");
		Click(level.attack);
		True(target.target.activeSelf);
		Equal(1,anim.GetInteger("zidan"));
		True(player.transform.Find("penSe").gameObject.activeSelf);
		anim.Play("pangzi");
		Input.buttonsDown.Add("A");
		Frames(0.125f);
		// [^1] takes the last transform in hierarchy order, which is where the test expects the
		// newest copy.
		Transform copy = player.transform.parent.GetComponentsInChildren<Transform>()[^1];
		Equal("danyao",copy.name);
		True(copy.gameObject.activeSelf);
		Equal(player.transform.position.x - 0.2f,copy.position.x,3);
		Equal(0.9f,copy.position.y,3);
		Equal(-1,copy.localScale.x);
		Equal(0,anim.GetInteger("zidan"));
	}

	[Fact]
	public void J12_hits_knock_back_shields_stack_to_2_water_drags_and_a_cliff_respawns() {
		GameObject paopao = player.transform.Find("paopao").gameObject;
		Send("addLife");
		Send("addLife");
		True(paopao.activeSelf && anim.GetInteger("life") == 2);
		// A hit knocks the body back with positive x and negative y velocity and removes the
		// paopao shield.
		Send("removeLife");
		True(anim.GetCurrentAnimatorStateInfo(0).IsName("beijizhong"));
		True(body.velocity.x > 0 && body.velocity.y < 0);
		False(paopao.activeSelf);
		Frames(1.875f);
		// removeLife and reveres arrive in the same frame. Life drops from 2 to 1, and zhongdu
		// stays off.
		Send("removeLife");
		Send("reveres");
		Equal(1,anim.GetInteger("life"));
		False(buff.GetBool("zhongdu"));
		Frames(0.125f);
		Send("removeLife");
		Equal(0,anim.GetInteger("life"));
		player.diaoluoShui();
		Equal(8,body.drag);
		player.xuanya();
		True(!anim.enabled && body.isKinematic);
		Frames(0.875f);
		True(body.isKinematic);
		Frames(0.125f);
		True(!body.isKinematic && anim.enabled);
		// A hit at zero life sets life back to 1 and lowers the text from the default "4" (see
		// J13) to "3".
		Send("removeLife");
		Equal(1,anim.GetInteger("life"));
		Equal("3",level.life.text);
	}

	[Fact]
	public void J09_poison_swaps_the_keys_once_on_the_ground_and_ends_after_5_s() {
		// Poison taken in the air does not swap the keys yet. After landing, PutAt's 0.125 s, a
		// 0.5 s run and 4.5 s put the last run 5.125 s after landing.
		PutAt(1);
		Send("reveres");
		True(Run(level.right) > 0);
		PutAt(0);
		True(Run(level.right) < 0 && buff.GetBool("zhongdu"));
		Frames(4.5f);
		True(Run(level.right) > 0 && !buff.GetBool("zhongdu"));
	}

	/// <summary>
	/// Gives one theory case per PropType value, so a new enum member is tested automatically.
	/// </summary>
	public static TheoryData<Prop.PropType> Props = new TheoryData<Prop.PropType>((Prop.PropType[])System.Enum.GetValues(typeof(Prop.PropType)));

	[Theory]
	[MemberData(nameof(Props))]
	public void J13_addProp_adds_one_prop_only_and_each_prop_does_its_effect(Prop.PropType id) {
		GameObject root = Go("props");
		FunctionProp function = Add<FunctionProp>(root,"prop");
		function.id = id;
		Bullet bullet = Add<Bullet>(root,"bullet");
		bullet.gameObject.AddComponent<Rigidbody2D>();
		root.SetActive(true);
		function.SendMessage("addProp");
		function.SendMessage("addProp");
		// addProp was sent twice, and Single requires exactly one Prop component.
		Prop prop = Single(function.GetComponents<Prop>());
		// The xiaoshi prop is touched by the bullet, and every other prop is touched by the
		// player.
		GameObject toucher = id == xiaoshi ? bullet.gameObject : player.gameObject;
		prop.SendMessage("OnCollisionEnter2D",new Collision2D(toucher));
		Frames(0.125f);
		bool gone = id == paopao || id == destroy || id == jiaXin;
		Equal(gone,prop == null);
		// Only paopao and shangHai change life from its starting 1. Drag stays at 1 unless
		// diaoluoShui sets it to 8.
		Equal(id == paopao ? 2 : id == shangHai ? 0 : 1,anim.GetInteger("life"));
		Equal(id == fanxiang,buff.GetBool("zhongdu"));
		Equal(id == xiaoshi,bullet == null);
		Equal(id == diaoluoShui ? 8 : 1,body.drag);
		Equal(id == xuanya,body.isKinematic);
		Equal(id == jiaXin ? "5" : "4",level.life.text);
	}

	[Fact]
	public void J21_camera_follows_the_player_ahead_between_the_left_edge_and_the_finish() {
		GameObject root = Go("camera");
		PlayerCamera follow = root.AddComponent<PlayerCamera>();
		root.AddComponent<Camera>();
		Add<BoxCollider2D>(root,"GameObject");
		follow.finishObject = Go("finish",root);
		follow.finishObject.transform.position = new Vector3(20,0,0);
		root.SetActive(true);
		// The player at x 0, 6 and 30 must place the camera at 7.5, 9.75 and 12.5, with the finish
		// at x 20.
		float[] playerX = { 0,6,30 }, cameraX = { 7.5f,9.75f,12.5f };
		for(int i = 0; i < 3; i++) {
			player.transform.position = new Vector3(playerX[i],0.8f,0);
			body.velocity = Vector2.zero;
			Frames(0.125f);
			Equal(cameraX[i],root.transform.position.x,3);
		}
		Equal(15,root.transform.Find("GameObject").GetComponent<BoxCollider2D>().size.x,3);
	}
}
