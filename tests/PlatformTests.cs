using UnityEngine;
using Xunit;

/// <summary>
/// Patrols, pursuers and the physics props.
/// </summary>
public class PlatformTests {
	GameObject stage;

	public PlatformTests() {
		Scene.Reset();
		stage = Scene.Go("stage");
	}

	T Patrol<T>(float endX) where T : Component {
		GameObject go = Scene.Go("patrol",stage);
		Scene.Go("endPoint",go).transform.position = new Vector3(endX,0,0);
		go.AddComponent<Rigidbody2D>();
		return go.AddComponent<T>();
	}

	Rigidbody2D Body(string name) {
		return Scene.Add<Rigidbody2D>(stage,name);
	}

	[Fact]
	public void J17_Wander_turns_at_each_end_and_stop_pauses_it_for_its_time() {
		Wander wander = Patrol<Wander>(1);
		wander.speed = 1;
		stage.SetActive(true);
		Scene.Frames(0.5f);
		Assert.Equal(-1,wander.transform.localScale.x);
		wander.SendMessage("stop",0.5f);
		Scene.Frames(0.5f);
		Assert.Equal(0.5f,wander.transform.position.x,3);
		Scene.Frames(0.5f);
		Assert.Equal(1,wander.transform.localScale.x);
		Scene.Frames(0.25f);
		Assert.Equal(0.625f,wander.transform.position.x,3);
	}

	[Fact]
	public void J17_a_bridge_moves_its_riders_by_its_own_step() {
		Wander bridge = Patrol<Wander>(4);
		bridge.isBridge = true;
		Transform rider = Scene.Go("rider",stage).transform, other = Scene.Go("other",stage).transform;
		stage.SetActive(true);
		bridge.SendMessage("OnCollisionEnter2D",new Collision2D(rider.gameObject));
		bridge.SendMessage("addColloson",other.gameObject);
		Scene.Frames(1);
		Assert.Equal(0.5f,rider.position.x,3);
		Assert.Equal(0.5f,other.position.x,3);
		bridge.SendMessage("OnCollisionExit2D",new Collision2D(rider.gameObject));
		Scene.Frames(1);
		Assert.Equal(0.5f,rider.position.x,3);
		Assert.Equal(1,other.position.x,3);
	}

	[Fact]
	public void J17_WanderAction_plays_a_random_action_on_its_timer_and_moves_at_its_speed() {
		WanderAction patrol = Patrol<WanderAction>(10);
		Animator anim = patrol.gameObject.AddComponent<Animator>();
		patrol.time = 1;
		patrol.action = new string[] { "walk","run" };
		patrol.speed = new float[] { 1,2 };
		stage.SetActive(true);
		Scene.Frames(1);
		Assert.Null(patrol.transform.Find("endPoint"));
		float x = patrol.transform.position.x;
		Scene.Frames(0.5f);
		bool run = anim.GetCurrentAnimatorStateInfo(0).IsName("run");
		Assert.True(run || anim.GetCurrentAnimatorStateInfo(0).IsName("walk"));
		Assert.Equal(x + (run ? 1 : 0.5f),patrol.transform.position.x,3);
	}

	[Fact]
	public void J17_FloatIsland_keeps_its_speed_along_its_motion_and_pursuers_follow_the_player() {
		Level level = new Level();
		Scene.Frames(0.125f);
		FloatIsland island = Patrol<FloatIsland>(3);
		Pursue pursue = Scene.Add<Pursue>(stage,"pursue");
		pursue.transform.position = new Vector3(3,0,0);
		pursue.time = 1;
		PursueX pursueX = Scene.Add<PursueX>(stage,"pursueX");
		pursueX.transform.position = new Vector3(-3,2,0);
		stage.SetActive(true);
		Scene.Frames(0.5f);
		Assert.True(island.rigidbody2D.velocity.x >= island.speed);
		island.rigidbody2D.velocity = new Vector2(-0.5f,0);
		Scene.Frames(0.125f);
		Assert.True(island.rigidbody2D.velocity.x <= -island.speed);
		Assert.InRange(pursue.transform.position.x,0.01f,2.9f);
		Assert.Equal(-1,pursue.transform.localScale.y);
		Assert.InRange(pursueX.transform.position.x,-2.9f,-0.01f);
		Assert.Equal(2,pursueX.transform.position.y);
		Scene.Frames(0.5f);
		Assert.True(pursue == null);
	}

	[Fact]
	public void J18_physics_props_change_the_touching_body() {
		Rigidbody2D balloon = Body("balloon"), ball = Body("ball"), rock = Body("rock"), body = Body("body");
		balloon.gameObject.AddComponent<Balloon>();
		Spring spring = Scene.Add<Spring>(stage,"spring");
		ball.gameObject.AddComponent<Ball>();
		ball.transform.rotation = Quaternion.Euler(0,0,90);
		rock.gameObject.AddComponent<BoxCollider2D>();
		rock.gameObject.AddComponent<Rock>();
		Lever lever = Scene.Add<Lever>(stage,"lever");
		HingeJoint2D hinge = lever.gameObject.AddComponent<HingeJoint2D>();
		body.gameObject.AddComponent<CircleCollider2D>();
		stage.SetActive(true);
		Scene.Frames(0.125f);
		Assert.Equal(0,balloon.velocity.y);
		balloon.transform.position = new Vector3(0,-1,0);
		Scene.Frames(0.125f);
		Assert.True(balloon.velocity.y > 0);
		body.velocity = new Vector2(1,-2);
		spring.SendMessage("OnTriggerEnter2D",body.collider2D);
		Assert.Equal(new Vector2(1,3.5f),body.velocity);
		Assert.Equal(0.3f,ball.centerOfMass.x,3);
		Assert.Equal(-0.3f,ball.centerOfMass.y,3);
		Assert.True(rock.isKinematic);
		rock.SendMessage("rockStart");
		Assert.False(rock.isKinematic);
		rock.GetComponent<Rock>().xuanya();
		Assert.False(rock.collider2D.enabled);
		Assert.Same(hinge,lever.hinge);
	}

	[Theory]
	[InlineData(0,1,3.4f,4.4f)]
	[InlineData(0,1,3.5f,3.5f)]
	[InlineData(90,1,0,-1)]
	[InlineData(90,-1,0,1)]
	public void Field_lifts_up_to_3_5_or_pushes_sideways_by_its_turn(float angle, float scaleY, float speed, float after) {
		Field field = Scene.Add<BoxCollider2D>(stage,"field").gameObject.AddComponent<Field>();
		field.force = 64;
		field.transform.rotation = Quaternion.Euler(0,0,angle);
		field.transform.localScale = new Vector3(1,scaleY,1);
		Rigidbody2D body = Body("body");
		body.gameObject.AddComponent<CircleCollider2D>();
		stage.SetActive(true);
		Assert.True(field.collider2D.isTrigger);
		body.velocity = new Vector2(0,speed);
		Scene.Frames(0.5f);
		field.SendMessage("OnTriggerStay2D",body.collider2D);
		Assert.Equal(after,angle == 0 ? body.velocity.y : body.velocity.x,3);
	}

	[Fact]
	public void Crawl_turns_solid_only_for_a_body_falling_in_and_ChangeRigidbody_restores_on_exit() {
		Crawl crawl = Scene.Add<BoxCollider2D>(stage,"crawl").gameObject.AddComponent<Crawl>();
		ChangeRigidbody change = Scene.Add<ChangeRigidbody>(stage,"change");
		change.drag = 1;
		change.mass = 0.5f;
		Rigidbody2D body = Body("body");
		body.gameObject.AddComponent<CircleCollider2D>();
		body.drag = 3;
		stage.SetActive(true);
		Scene.Frames(0.125f);
		body.velocity = new Vector2(0,1);
		crawl.SendMessage("OnTriggerEnter2D",body.collider2D);
		Assert.True(crawl.collider2D.isTrigger);
		body.velocity = new Vector2(0,-1);
		crawl.SendMessage("OnTriggerEnter2D",body.collider2D);
		Assert.False(crawl.collider2D.isTrigger);
		crawl.SendMessage("OnCollisionExit2D",new Collision2D(body.gameObject));
		Assert.True(crawl.collider2D.isTrigger);
		change.SendMessage("OnCollisionEnter2D",new Collision2D(body.gameObject));
		Assert.Equal(2,body.drag);
		Assert.Equal(0.5f,body.mass);
		change.SendMessage("OnCollisionExit2D",new Collision2D(body.gameObject));
		Assert.Equal(3,body.drag);
		Assert.Equal(1,body.mass);
	}
}
