/*
 * Checks moving platforms, pursuers and physics props against the stub physics. In the stub a
 * Rigidbody2D moves only by its velocity, with no gravity and no contacts, so trigger and
 * collision callbacks are delivered by hand through SendMessage. Patrol builds a child of the
 * stage with a Rigidbody2D, an endPoint child at the given x and the component under test. The
 * stage is activated only after the setup, so each component starts with the values the test has
 * set.
 */
using UnityEngine;
using Xunit;
using static Scene;
using static Xunit.Assert;

public class PlatformTests {
	GameObject stage;

	public PlatformTests() {
		Reset();
		stage = Go("stage");
	}

	T Patrol<T>(float endX) where T : Component {
		GameObject go = Go("patrol",stage);
		Go("endPoint",go).transform.position = new Vector3(endX,0,0);
		go.AddComponent<Rigidbody2D>();
		return go.AddComponent<T>();
	}

	[Fact]
	public void J17_Wander_turns_at_each_end_and_stop_pauses_it_for_its_time() {
		Wander wander = Patrol<Wander>(1);
		wander.speed = 1;
		stage.SetActive(true);
		Frames(0.5f);
		Equal(-1,wander.transform.localScale.x);
		// stop with 0.5 holds the platform at x 0.5 for that half second.
		wander.SendMessage("stop",0.5f);
		Frames(0.5f);
		Equal(0.5f,wander.transform.position.x,3);
		Frames(0.5f);
		Equal(1,wander.transform.localScale.x);
		Frames(0.25f);
		Equal(0.625f,wander.transform.position.x,3);
	}

	[Fact]
	public void J17_a_bridge_moves_its_riders_by_its_own_step() {
		Wander bridge = Patrol<Wander>(4);
		bridge.isBridge = true;
		Transform rider = Go("rider",stage).transform, other = Go("other",stage).transform;
		stage.SetActive(true);
		// The rider joins by collision and other joins through addColloson, and both move with the
		// bridge, 0.5 in one second. After the rider's collision exit, only other keeps following
		// and reaches x 1.
		bridge.SendMessage("OnCollisionEnter2D",new Collision2D(rider.gameObject));
		bridge.SendMessage("addColloson",other.gameObject);
		Frames(1);
		Equal(0.5f,rider.position.x,3);
		Equal(0.5f,other.position.x,3);
		bridge.SendMessage("OnCollisionExit2D",new Collision2D(rider.gameObject));
		Frames(1);
		Equal(0.5f,rider.position.x,3);
		Equal(1,other.position.x,3);
	}

	[Fact]
	public void J17_WanderAction_plays_a_random_action_on_its_timer_and_moves_at_its_speed() {
		WanderAction patrol = Patrol<WanderAction>(10);
		Animator anim = patrol.gameObject.AddComponent<Animator>();
		patrol.time = 1;
		patrol.action = new string[] { "walk","run" };
		patrol.speed = new float[] { 1,2 };
		stage.SetActive(true);
		Frames(1);
		// The endPoint child must be gone once the patrol has started.
		Null(patrol.transform.Find("endPoint"));
		float x = patrol.transform.position.x;
		Frames(0.5f);
		bool run = anim.GetCurrentAnimatorStateInfo(0).IsName("run");
		True(run || anim.GetCurrentAnimatorStateInfo(0).IsName("walk"));
		// Over 0.5 s the patrol moves by half the speed of its action: 1 for run (speed 2) and 0.5
		// for walk (speed 1).
		Equal(x + (run ? 1 : 0.5f),patrol.transform.position.x,3);
	}

	[Fact]
	public void J17_FloatIsland_heads_for_each_point_in_turn_and_pursuers_follow_the_player() {
		new Level();
		FloatIsland island = Patrol<FloatIsland>(3);
		Pursue pursue = Add<Pursue>(stage,"pursue");
		pursue.transform.position = new Vector3(3,0,0);
		pursue.time = 1;
		PursueX pursueX = Add<PursueX>(stage,"pursueX");
		pursueX.transform.position = new Vector3(-3,2,0);
		stage.SetActive(true);
		Frames(0.5f);
		// Placed at 2.9 and moving right toward the point at x 3, the island must turn back within
		// 0.125 s at no less than its speed.
		island.transform.position = new Vector3(2.9f,0,0);
		island.rigidbody2D.velocity = new Vector2(0.5f,0);
		Frames(0.125f);
		True(island.rigidbody2D.velocity.x <= -island.speed);
		// Both pursuers must have moved inward from their starts (x 3 and x -3) without crossing x
		// 0. The first one is flipped by a y scale of -1, and the x-only pursuer keeps y 2.
		InRange(pursue.transform.position.x,0.01f,2.9f);
		Equal(-1,pursue.transform.localScale.y);
		InRange(pursueX.transform.position.x,-2.9f,-0.01f);
		Equal(2,pursueX.transform.position.y);
		// 1.125 s in total is past its time of 1, so the pursuer must be destroyed.
		Frames(0.5f);
		True(pursue == null);
	}

	[Fact]
	public void J18_physics_props_change_the_touching_body() {
		Rigidbody2D balloon = Add<Rigidbody2D>(stage,"balloon"), ball = Add<Rigidbody2D>(stage,"ball"), rock = Add<Rigidbody2D>(stage,"rock"), body = Add<Rigidbody2D>(stage,"body");
		balloon.gameObject.AddComponent<Balloon>();
		Spring spring = Add<Spring>(stage,"spring");
		ball.gameObject.AddComponent<Ball>();
		ball.transform.rotation = Quaternion.Euler(0,0,90);
		rock.gameObject.AddComponent<BoxCollider2D>();
		rock.gameObject.AddComponent<Rock>();
		Lever lever = Add<Lever>(stage,"lever");
		HingeJoint2D hinge = lever.gameObject.AddComponent<HingeJoint2D>();
		body.gameObject.AddComponent<CircleCollider2D>();
		stage.SetActive(true);
		Frames(0.125f);
		// A balloon at rest at the origin gets no lift; moved to y -1, it is pushed upward.
		Equal(0,balloon.velocity.y);
		balloon.transform.position = new Vector3(0,-1,0);
		Frames(0.125f);
		True(balloon.velocity.y > 0);
		body.velocity = new Vector2(1,-2);
		// The spring keeps x 1 and replaces the falling -2 with 3.5.
		spring.SendMessage("OnTriggerEnter2D",body.collider2D);
		Equal(new Vector2(1,3.5f),body.velocity);
		Equal(0.3f,ball.centerOfMass.x,3);
		Equal(-0.3f,ball.centerOfMass.y,3);
		// The rock is kinematic until rockStart, and xuanya turns its collider off.
		True(rock.isKinematic);
		rock.SendMessage("rockStart");
		False(rock.isKinematic);
		rock.GetComponent<Rock>().xuanya();
		False(rock.collider2D.enabled);
		Same(hinge,lever.hinge);
	}

	/// <summary>
	/// A body moving up slower than 3.5 is lifted by 1 (3.4 becomes 4.4), while one already at 3.5
	/// is left alone. Turned 90°, the field's up direction (0,1) becomes (-1,0), pushing x to -1,
	/// and a y scale of -1 flips that to +1.
	/// </summary>
	[Theory]
	[InlineData(0,1,3.4f,4.4f)]
	[InlineData(0,1,3.5f,3.5f)]
	[InlineData(90,1,0,-1)]
	[InlineData(90,-1,0,1)]
	public void Field_lifts_up_to_3_5_or_pushes_sideways_by_its_turn(float angle, float scaleY, float speed, float after) {
		Field field = Add<BoxCollider2D>(stage,"field").gameObject.AddComponent<Field>();
		field.force = 64;
		field.transform.rotation = Quaternion.Euler(0,0,angle);
		field.transform.localScale = new Vector3(1,scaleY,1);
		Rigidbody2D body = Add<Rigidbody2D>(stage,"body");
		body.gameObject.AddComponent<CircleCollider2D>();
		stage.SetActive(true);
		// The field makes its own collider a trigger.
		True(field.collider2D.isTrigger);
		body.velocity = new Vector2(0,speed);
		Frames(0.5f);
		field.SendMessage("OnTriggerStay2D",body.collider2D);
		Equal(after,angle == 0 ? body.velocity.y : body.velocity.x,3);
	}

	[Fact]
	public void Crawl_turns_solid_only_for_a_body_falling_in_and_ChangeRigidbody_restores_on_exit() {
		Crawl crawl = Add<BoxCollider2D>(stage,"crawl").gameObject.AddComponent<Crawl>();
		ChangeRigidbody change = Add<ChangeRigidbody>(stage,"change");
		change.drag = 1;
		change.mass = 0.5f;
		Rigidbody2D body = Add<Rigidbody2D>(stage,"body");
		body.gameObject.AddComponent<CircleCollider2D>();
		body.drag = 3;
		stage.SetActive(true);
		Frames(0.125f);
		body.velocity = new Vector2(0,1);
		// A rising body (y 1) passes through, while a body falling in (y -1) makes the crawl
		// solid; a collision exit turns it back into a trigger.
		crawl.SendMessage("OnTriggerEnter2D",body.collider2D);
		True(crawl.collider2D.isTrigger);
		body.velocity = new Vector2(0,-1);
		crawl.SendMessage("OnTriggerEnter2D",body.collider2D);
		False(crawl.collider2D.isTrigger);
		crawl.SendMessage("OnCollisionExit2D",new Collision2D(body.gameObject));
		True(crawl.collider2D.isTrigger);
		// While the body is touching, its drag of 3 becomes 2 and its mass becomes 0.5; the exit
		// restores 3 and 1.
		change.SendMessage("OnCollisionEnter2D",new Collision2D(body.gameObject));
		Equal(2,body.drag);
		Equal(0.5f,body.mass);
		change.SendMessage("OnCollisionExit2D",new Collision2D(body.gameObject));
		Equal(3,body.drag);
		Equal(1,body.mass);
	}
}
