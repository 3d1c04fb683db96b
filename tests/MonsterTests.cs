/*
 * Checks enemies, bullets and spawners on a stage object created under a new Level. The stage is
 * activated only after its parts are set, and time is advanced with Frames. Enemy gives each enemy
 * an animator, a body collider, buff and claw children and a DieMessage. Copies counts the objects
 * with a given name whose parent is the stage itself. Launched or summoned copies are expected
 * there, while the templates stay under their spawner and are not counted.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;
using static Xunit.Assert;

public class MonsterTests {
	Level level;
	GameObject stage;

	public MonsterTests() {
		Reset();
		level = new Level();
		stage = Go("stage");
	}

	static T Enemy<T>(GameObject parent, string name) where T : Component {
		T enemy = Add<T>(parent,name);
		enemy.gameObject.AddComponent<Animator>();
		enemy.gameObject.AddComponent<BoxCollider2D>();
		Add<Animator>(enemy.gameObject,"buff");
		Add<CircleCollider2D>(enemy.gameObject,"claw");
		enemy.gameObject.AddComponent<DieMessage>();
		return enemy;
	}

	GameObject[] Copies(string name) {
		return Host.Objects.Where(o => o.name == name && o.transform.parent == stage.transform).ToArray();
	}

	[Fact]
	public void J14_a_monster_stops_when_hit_and_at_exactly_0_is_knocked_away_and_destroyed() {
		Monster monster = Enemy<Monster>(stage,"monster");
		monster.life = 2;
		monster.hitName = "hit";
		// The endPoint child gives the added Wander a route, which lets the test see that a hit
		// stops the movement.
		Go("endPoint",monster.gameObject).transform.position = new Vector3(5,0,0);
		monster.gameObject.AddComponent<Wander>();
		stage.SetActive(true);
		Frames(0.25f);
		float x = monster.transform.position.x;
		// The first hit (life 2 to 1) must play the hit state and halt the wander for 0.5 s,
		// without disabling the collider.
		monster.SendMessage("removeLife",level.root);
		True(monster.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("hit"));
		Frames(0.5f);
		Equal(x,monster.transform.position.x);
		True(monster.collider2D.enabled);
		// The second hit reaches exactly 0 and the third goes past it. Every collider, children
		// included, must then be off, and the extra hit must not add a second Rigidbody2D.
		monster.SendMessage("removeLife",level.root);
		monster.SendMessage("removeLife",level.root);
		All(monster.GetComponentsInChildren<Collider2D>(),c => False(c.enabled));
		// By 0.625 s after the kill the body moves up and to the left. The end screen and the
		// destruction must both follow by 1.375 s.
		Frames(0.625f);
		Rigidbody2D body = monster.GetComponent<Rigidbody2D>();
		True(body.velocity.x < 0 && body.velocity.y > 0);
		Single(monster.GetComponents<Rigidbody2D>());
		False(level.end.activeSelf);
		Frames(0.75f);
		True(level.end.activeSelf && monster == null);
	}

	[Fact]
	public void J14_bosses_share_one_life_that_is_reseeded_for_the_next_boss() {
		// MonsterBoss.life is static and shared between the bosses. One hit on each boss spends
		// it: the boss struck last is disabled and destroyed, while the first boss keeps its
		// collider.
		MonsterBoss first = Enemy<MonsterBoss>(stage,"first"), second = Enemy<MonsterBoss>(stage,"second");
		first.initLife = second.initLife = 2;
		stage.SetActive(true);
		first.SendMessage("removeLife",level.root);
		True(second.collider2D.enabled);
		second.SendMessage("removeLife",level.root);
		True(!second.collider2D.enabled && first.collider2D.enabled);
		Equal(-1,MonsterBoss.life);
		Frames(1.375f);
		True(level.end.activeSelf && second == null);
		// Activating a new object that holds a boss reseeds the shared life from that boss's
		// initLife (3). playAgain reseeds it once more from the boss placed under level.game.
		GameObject next = Go("next");
		Enemy<MonsterBoss>(next,"third").initLife = 3;
		next.SetActive(true);
		Equal(3,MonsterBoss.life);
		Enemy<MonsterBoss>(level.game,"boss");
		level.main.playAgain(null);
		Equal(6,MonsterBoss.life);
	}

	[Fact]
	public void J15_a_bullet_is_pushed_to_speed_by_facing_lives_destroyTime_and_passes_removeLife_on() {
		Bullet bullet = Add<Bullet>(stage,"bullet"), hit = Add<Bullet>(stage,"hit");
		bullet.gameObject.AddComponent<Rigidbody2D>();
		hit.gameObject.AddComponent<Rigidbody2D>();
		// A negative x scale makes the bullet face left, so its speed of 12.5 appears as -12.5,
		// and it must hold that value on the next frame too.
		bullet.transform.localScale = new Vector3(-1,1,1);
		bullet.destroyTime = 1;
		hit.callName = "addLife";
		stage.SetActive(true);
		Frames(0.125f);
		Equal(-12.5f,bullet.rigidbody2D.velocity.x,3);
		Frames(0.125f);
		Equal(-12.5f,bullet.rigidbody2D.velocity.x,3);
		// With callName set to addLife, the removeLife this bullet receives reaches the player,
		// whose animator life is then expected to be 2.
		hit.SendMessage("removeLife",PlayerControl.current.gameObject);
		Equal(2,PlayerControl.current.GetComponent<Animator>().GetInteger("life"));
		// Times add up from activation. At 0.875 s the struck bullet is gone and the other bullet
		// is still alive; at 1.0 s, destroyTime 1 removes it.
		Frames(0.625f);
		True(hit == null);
		False(bullet == null);
		Frames(0.125f);
		True(bullet == null);
	}

	[Theory]
	[InlineData(1,12,30)]
	[InlineData(-1,8,330)]
	public void J16_launchers_place_copies_by_facing_and_mirror_them_about_themselves(float facing, float x, float angle) {
		// The spawner stands at x 10 with the template at local (2,1), turned 30°. Facing 1 puts
		// copies at x 12 with a 30° turn. Facing -1 mirrors them to x 8 and 330°, which is -30°.
		// Each copy keeps the facing as its x scale.
		GameObject spawner = Go("spawner",stage);
		spawner.transform.position = new Vector3(10,0,0);
		spawner.transform.localScale = new Vector3(facing,1,1);
		GameObject template = Go("copy",spawner);
		template.transform.localPosition = new Vector3(2,1,0);
		template.transform.localRotation = Quaternion.Euler(0,0,30);
		spawner.AddComponent<FunctionLaunch>().target = template;
		spawner.AddComponent<FunctionLaunchs>().targets = new GameObject[] { template };
		TimeLaunch timed = spawner.AddComponent<TimeLaunch>();
		timed.target = template;
		timed.firstTime = timed.nextTime = 1;
		stage.SetActive(true);
		False(template.activeSelf);
		// launch fires FunctionLaunch and FunctionLaunchs at the same moment, giving two copies;
		// TimeLaunch adds a third after its firstTime of 1 s. The template itself must be hidden.
		spawner.SendMessage("launch",0);
		Equal(2,Copies("copy").Length);
		Frames(1);
		Equal(3,Copies("copy").Length);
		foreach(GameObject copy in Copies("copy")) {
			True(copy.activeSelf);
			Equal(x,copy.transform.position.x,3);
			Equal(1,copy.transform.position.y,3);
			Equal(angle,copy.transform.eulerAngles.z,2);
			Equal(facing,copy.transform.localScale.x);
		}
	}

	[Fact]
	public void J16_random_launches_and_StartTime_show_their_object_once_after_its_time() {
		GameObject spawner = Go("spawner",stage);
		spawner.AddComponent<FunctionLaunchs>().targets = new GameObject[] { Go("copy",spawner) };
		FunctionActive active = spawner.AddComponent<FunctionActive>();
		active.targets = new GameObject[] { Go("random",stage),Go("direct",stage) };
		active.randomTime = 1;
		stage.SetActive(true);
		// The objects from randomLaunch and randomActive must still be hidden right after the call
		// and shown within 1 s, while setActive shows direct at once. One more second must neither
		// hide nor duplicate them.
		spawner.SendMessage("randomLaunch",0);
		spawner.SendMessage("randomActive",0);
		spawner.SendMessage("setActive",1);
		True(!Copies("copy")[0].activeSelf && !active.targets[0].activeSelf && active.targets[1].activeSelf);
		Frames(1);
		True(Copies("copy")[0].activeSelf && active.targets[0].activeSelf);
		Frames(1);
		True(Copies("copy")[0].activeSelf && active.targets[0].activeSelf);
	}

	[Fact]
	public void J16_BossTwo_keeps_one_live_copy_per_slot_and_shows_again_when_one_is_gone() {
		BossTwo boss = Add<BossTwo>(stage,"boss");
		boss.gameObject.AddComponent<Animator>();
		boss.gameObject.AddComponent<SpriteRenderer>();
		// There are two slots, a and b; summoning twice must still leave one live copy of each
		// under the stage.
		boss.copys = new GameObject[] { Go("a",boss.gameObject),Go("b",boss.gameObject) };
		boss.target = Go("target",stage);
		stage.SetActive(true);
		boss.SendMessage("zhaohuan");
		boss.SendMessage("zhaohuan");
		Single(Copies("a"));
		Single(Copies("b"));
		boss.SendMessage("finish");
		// After finish, the boss's renderer stays hidden while its copies live. Destroying copy a
		// brings the renderer and animator back, and the next summon refills only slot a.
		Frames(1);
		False(boss.GetComponent<SpriteRenderer>().enabled);
		Object.Destroy(Copies("a")[0]);
		Frames(1);
		True(boss.GetComponent<SpriteRenderer>().enabled && boss.GetComponent<Animator>().enabled);
		boss.SendMessage("zhaohuan");
		Single(Copies("a"));
		Single(Copies("b"));
	}
}
