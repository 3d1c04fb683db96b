using UnityEngine;
using Xunit;

/// <summary>
/// The player: movement, ground probe and jump, attack, damage, props and the camera that follows.
/// </summary>
public class PlayerTests {
	Level level;
	PlayerControl player;
	Animator anim;

	/// <summary>
	/// Level 1 played past the 4 s of invulnerability that follow a spawn.
	/// </summary>
	public PlayerTests() {
		Scene.Reset();
		level = new Level();
		Scene.Frames(4.125f);
		player = PlayerControl.current;
		anim = player.GetComponent<Animator>();
	}

	float Run(GameObject button) {
		float x = player.transform.position.x;
		Scene.Click(button);
		Scene.Frames(0.5f);
		Assert.InRange(Mathf.Abs(player.rigidbody2D.velocity.x),0.01f,player.maxSpeed);
		return player.transform.position.x - x;
	}

	void PutAt(float height) {
		player.transform.position = new Vector3(player.transform.position.x,0.8f + height,0);
		player.rigidbody2D.velocity = Vector2.zero;
		Scene.Frames(0.125f);
	}

	[Fact]
	public void J09_keys_push_up_to_max_speed_flip_the_facing_swap_under_poison_and_not_while_hit() {
		Assert.True(Run(level.right) > 0);
		Assert.True(player.facingRight);
		Assert.True(Run(level.left) < 0);
		Assert.False(player.facingRight);
		Assert.Equal(-1,player.transform.localScale.x);
		player.SendMessage("reveres",level.root);
		Scene.Frames(0.125f);
		Assert.True(Run(level.left) > 0);
		player.SendMessage("removeLife",level.root);
		Scene.Click(level.left);
		Scene.Frames(0.5f);
		Assert.True(player.facingRight);
		Assert.True(player.rigidbody2D.velocity.x > 0);
	}

	[Fact]
	public void J10_a_jump_is_taken_within_0_1_of_the_ground_with_tiao1_and_tiao2_in_turn() {
		Assert.Equal(0,player.high,3);
		Scene.Click(level.jump);
		Scene.Frames(0.125f);
		Assert.True(anim.GetBool("tiao1"));
		Assert.True(player.rigidbody2D.velocity.y > 0);
		PutAt(0.11f);
		Assert.Equal(0.11f,player.high,3);
		Scene.Click(level.jump);
		Scene.Frames(0.125f);
		Assert.False(anim.GetBool("tiao2"));
		PutAt(0.09f);
		Scene.Click(level.jump);
		Scene.Frames(0.125f);
		Assert.True(anim.GetBool("tiao2"));
	}

	[Fact]
	public void J11_attack_hits_a_layer_12_object_ahead_or_fires_a_danyao_copy() {
		GameObject root = Scene.Go("target");
		OnActiveChild target = Scene.Add<OnActiveChild>(root,"target",(int)Tools.LayerName.caihong);
		target.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.1f,0.5f);
		target.transform.position = player.transform.position + new Vector3(0.25f,0.2f,0);
		target.target = Scene.Go("shown",root);
		root.SetActive(true);
		anim.Play("shouzi");
		Scene.Click(level.attack);
		Assert.True(target.target.activeSelf);
		Assert.Equal(1,anim.GetInteger("zidan"));
		Assert.True(player.transform.Find("penSe").gameObject.activeSelf);
		anim.Play("pangzi");
		Input.buttonsDown.Add("A");
		Scene.Frames(0.125f);
		Transform copy = player.transform.parent.GetComponentsInChildren<Transform>()[^1];
		Assert.Equal("danyao",copy.name);
		Assert.True(copy.gameObject.activeSelf);
		Assert.Equal(player.transform.position.x - 0.2f,copy.position.x,3);
		Assert.Equal(0.9f,copy.position.y,3);
		Assert.Equal(-1,copy.localScale.x);
		Assert.Equal(0,anim.GetInteger("zidan"));
	}

	[Fact]
	public void J12_hits_knock_back_shields_stack_to_2_water_drags_and_a_cliff_respawns() {
		GameObject paopao = player.transform.Find("paopao").gameObject;
		player.SendMessage("addLife",level.root);
		player.SendMessage("addLife",level.root);
		Assert.True(paopao.activeSelf);
		Assert.Equal(2,anim.GetInteger("life"));
		player.SendMessage("removeLife",level.root);
		Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("beijizhong"));
		Assert.True(player.rigidbody2D.velocity.x > 0 && player.rigidbody2D.velocity.y < 0);
		Assert.False(paopao.activeSelf);
		Scene.Frames(1.875f);
		player.SendMessage("removeLife",level.root);
		Assert.Equal(1,anim.GetInteger("life"));
		Scene.Frames(0.125f);
		player.SendMessage("removeLife",level.root);
		Assert.Equal(0,anim.GetInteger("life"));
		player.diaoluoShui();
		Assert.Equal(8,player.rigidbody2D.drag);
		player.xuanya();
		Assert.False(anim.enabled);
		Assert.True(player.rigidbody2D.isKinematic);
		Scene.Frames(0.875f);
		Assert.True(player.rigidbody2D.isKinematic);
		Scene.Frames(0.125f);
		Assert.False(player.rigidbody2D.isKinematic);
		Assert.True(anim.enabled);
		Assert.Equal(1,anim.GetInteger("life"));
		Assert.Equal("3",level.life.text);
	}

	[Fact]
	public void Poison_waits_for_the_ground_and_ends_after_5_s() {
		PutAt(1);
		player.SendMessage("reveres",level.root);
		Assert.True(Run(level.right) > 0);
		PutAt(0);
		Assert.True(Run(level.right) < 0);
		Assert.True(player.transform.Find("buff").GetComponent<Animator>().GetBool("zhongdu"));
		Scene.Frames(4.5f);
		Assert.True(Run(level.right) > 0);
		Assert.False(player.transform.Find("buff").GetComponent<Animator>().GetBool("zhongdu"));
	}

	[Fact]
	public void No_damage_or_poison_while_invulnerable_after_a_spawn() {
		player.xuanya();
		Scene.Frames(1);
		player.SendMessage("removeLife",level.root);
		player.SendMessage("reveres",level.root);
		Assert.Equal(1,anim.GetInteger("life"));
		Assert.False(player.transform.Find("buff").GetComponent<Animator>().GetBool("zhongdu"));
	}

	[Theory]
	[InlineData(Prop.PropType.paopao)]
	[InlineData(Prop.PropType.shangHai)]
	[InlineData(Prop.PropType.fanxiang)]
	[InlineData(Prop.PropType.xiaoshi)]
	[InlineData(Prop.PropType.destroy)]
	[InlineData(Prop.PropType.diaoluoShui)]
	[InlineData(Prop.PropType.xuanya)]
	[InlineData(Prop.PropType.jiaXin)]
	public void J13_each_prop_does_its_effect(Prop.PropType id) {
		GameObject root = Scene.Go("props");
		Prop prop = Scene.Add<Prop>(root,"prop");
		prop.id = id;
		Bullet bullet = Scene.Add<Bullet>(root,"bullet");
		bullet.gameObject.AddComponent<Rigidbody2D>();
		root.SetActive(true);
		GameObject toucher = id == Prop.PropType.xiaoshi ? bullet.gameObject : player.gameObject;
		prop.SendMessage("OnCollisionEnter2D",new Collision2D(toucher));
		Scene.Frames(0.125f);
		bool gone = id == Prop.PropType.paopao || id == Prop.PropType.destroy || id == Prop.PropType.jiaXin;
		Assert.Equal(gone,prop == null);
		Assert.Equal(id == Prop.PropType.paopao ? 2 : id == Prop.PropType.shangHai ? 0 : 1,anim.GetInteger("life"));
		Assert.Equal(id == Prop.PropType.fanxiang,player.transform.Find("buff").GetComponent<Animator>().GetBool("zhongdu"));
		Assert.Equal(id == Prop.PropType.xiaoshi,bullet == null);
		Assert.Equal(id == Prop.PropType.diaoluoShui ? 8 : 1,player.rigidbody2D.drag);
		Assert.Equal(id == Prop.PropType.xuanya,player.rigidbody2D.isKinematic);
		Assert.Equal(id == Prop.PropType.jiaXin ? "5" : "4",level.life.text);
	}

	[Fact]
	public void J13_addProp_adds_one_prop_only() {
		GameObject root = Scene.Go("function");
		FunctionProp function = Scene.Add<FunctionProp>(root,"prop");
		function.id = Prop.PropType.shangHai;
		root.SetActive(true);
		function.SendMessage("addProp");
		function.SendMessage("addProp");
		Assert.Single(function.GetComponents<Prop>());
		Assert.Equal(Prop.PropType.shangHai,function.GetComponent<Prop>().id);
	}

	[Fact]
	public void J21_camera_follows_the_player_ahead_between_the_left_edge_and_the_finish() {
		GameObject root = Scene.Go("camera");
		PlayerCamera follow = root.AddComponent<PlayerCamera>();
		root.AddComponent<Camera>();
		Scene.Add<BoxCollider2D>(root,"GameObject");
		follow.finishObject = Scene.Go("finish",root);
		follow.finishObject.transform.position = new Vector3(20,0,0);
		root.SetActive(true);
		float[] playerX = { 0,6,30 }, cameraX = { 7.5f,9.75f,12.5f };
		for(int i = 0; i < 3; i++) {
			player.transform.position = new Vector3(playerX[i],0.8f,0);
			player.rigidbody2D.velocity = Vector2.zero;
			Scene.Frames(0.125f);
			Assert.Equal(cameraX[i],root.transform.position.x,3);
		}
		Assert.Equal(15,root.transform.Find("GameObject").GetComponent<BoxCollider2D>().size.x,3);
	}
}
