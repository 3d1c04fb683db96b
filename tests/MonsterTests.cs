using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Monsters and the boss, bullets and the spawners.
/// </summary>
public class MonsterTests {
	Level level;
	GameObject stage;

	public MonsterTests() {
		Scene.Reset();
		level = new Level();
		stage = Scene.Go("stage");
	}

	static T Enemy<T>(GameObject parent, string name) where T : Component {
		T enemy = Scene.Add<T>(parent,name);
		enemy.gameObject.AddComponent<Animator>();
		enemy.gameObject.AddComponent<BoxCollider2D>();
		Scene.Add<Animator>(enemy.gameObject,"buff");
		Scene.Add<CircleCollider2D>(enemy.gameObject,"claw");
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
		Scene.Go("endPoint",monster.gameObject).transform.position = new Vector3(5,0,0);
		monster.gameObject.AddComponent<Wander>();
		stage.SetActive(true);
		Scene.Frames(0.25f);
		float x = monster.transform.position.x;
		monster.SendMessage("removeLife",level.root);
		Assert.True(monster.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("hit"));
		Scene.Frames(0.5f);
		Assert.Equal(x,monster.transform.position.x);
		Assert.True(monster.collider2D.enabled);
		monster.SendMessage("removeLife",level.root);
		monster.SendMessage("removeLife",level.root);
		Assert.All(monster.GetComponentsInChildren<Collider2D>(),c => Assert.False(c.enabled));
		Scene.Frames(0.625f);
		Rigidbody2D body = monster.GetComponent<Rigidbody2D>();
		Assert.True(body.velocity.x < 0 && body.velocity.y > 0);
		Assert.Single(monster.GetComponents<Rigidbody2D>());
		Assert.False(level.end.activeSelf);
		Scene.Frames(0.75f);
		Assert.True(level.end.activeSelf);
		Assert.True(monster == null);
	}

	[Fact]
	public void J14_bosses_share_one_life_that_is_reseeded_for_the_next_boss() {
		MonsterBoss first = Enemy<MonsterBoss>(stage,"first"), second = Enemy<MonsterBoss>(stage,"second");
		first.initLife = second.initLife = 2;
		stage.SetActive(true);
		first.SendMessage("removeLife",level.root);
		Assert.True(second.collider2D.enabled);
		second.SendMessage("removeLife",level.root);
		Assert.False(second.collider2D.enabled);
		Assert.True(first.collider2D.enabled);
		Assert.Equal(-1,MonsterBoss.life);
		Scene.Frames(1.375f);
		Assert.True(level.end.activeSelf);
		Assert.True(second == null);
		GameObject next = Scene.Go("next");
		Enemy<MonsterBoss>(next,"third").initLife = 3;
		next.SetActive(true);
		Assert.Equal(3,MonsterBoss.life);
	}

	[Fact]
	public void J15_a_bullet_is_pushed_to_speed_by_facing_lives_destroyTime_and_passes_removeLife_on() {
		Bullet bullet = Scene.Add<Bullet>(stage,"bullet"), hit = Scene.Add<Bullet>(stage,"hit");
		bullet.gameObject.AddComponent<Rigidbody2D>();
		hit.gameObject.AddComponent<Rigidbody2D>();
		bullet.transform.localScale = new Vector3(-1,1,1);
		bullet.destroyTime = 1;
		hit.callName = "addLife";
		stage.SetActive(true);
		Scene.Frames(0.125f);
		Assert.Equal(-12.5f,bullet.rigidbody2D.velocity.x,3);
		Scene.Frames(0.125f);
		Assert.Equal(-12.5f,bullet.rigidbody2D.velocity.x,3);
		hit.SendMessage("removeLife",PlayerControl.current.gameObject);
		Assert.Equal(2,PlayerControl.current.GetComponent<Animator>().GetInteger("life"));
		Scene.Frames(0.625f);
		Assert.True(hit == null);
		Assert.False(bullet == null);
		Scene.Frames(0.125f);
		Assert.True(bullet == null);
	}

	[Theory]
	[InlineData(1,12,30)]
	[InlineData(-1,8,330)]
	public void J16_launchers_place_copies_by_facing_and_mirror_them_about_themselves(float facing, float x, float angle) {
		GameObject spawner = Scene.Go("spawner",stage);
		spawner.transform.position = new Vector3(10,0,0);
		spawner.transform.localScale = new Vector3(facing,1,1);
		GameObject template = Scene.Go("copy",spawner);
		template.transform.localPosition = new Vector3(2,1,0);
		template.transform.localRotation = Quaternion.Euler(0,0,30);
		spawner.AddComponent<FunctionLaunch>().target = template;
		spawner.AddComponent<FunctionLaunchs>().targets = new GameObject[] { template };
		TimeLaunch timed = spawner.AddComponent<TimeLaunch>();
		timed.target = template;
		timed.firstTime = timed.nextTime = 1;
		stage.SetActive(true);
		Assert.False(template.activeSelf);
		spawner.SendMessage("launch",0);
		Assert.Equal(2,Copies("copy").Length);
		Scene.Frames(1);
		Assert.Equal(3,Copies("copy").Length);
		foreach(GameObject copy in Copies("copy")) {
			Assert.True(copy.activeSelf);
			Assert.Equal(x,copy.transform.position.x,3);
			Assert.Equal(1,copy.transform.position.y,3);
			Assert.Equal(angle,copy.transform.eulerAngles.z,2);
			Assert.Equal(facing,copy.transform.localScale.x);
		}
	}

	[Fact]
	public void J16_random_launches_and_StartTime_show_their_object_once_after_its_time() {
		GameObject spawner = Scene.Go("spawner",stage);
		GameObject template = Scene.Go("copy",spawner);
		spawner.AddComponent<FunctionLaunchs>().targets = new GameObject[] { template };
		FunctionActive active = spawner.AddComponent<FunctionActive>();
		active.targets = new GameObject[] { Scene.Go("random",stage),Scene.Go("direct",stage) };
		active.randomTime = 1;
		StartTime late = Scene.Add<StartTime>(stage,"late");
		late.time = 0.5f;
		stage.SetActive(true);
		spawner.SendMessage("randomLaunch",0);
		spawner.SendMessage("randomActive",0);
		spawner.SendMessage("setActive",1);
		Assert.False(Copies("copy")[0].activeSelf);
		Assert.False(active.targets[0].activeSelf);
		Assert.True(active.targets[1].activeSelf);
		Assert.False(late.gameObject.activeSelf);
		Scene.Frames(0.375f);
		Assert.False(late.gameObject.activeSelf);
		Scene.Frames(0.125f);
		Assert.True(late.gameObject.activeSelf);
		Scene.Frames(0.5f);
		Assert.True(late.gameObject.activeSelf);
		Assert.True(Copies("copy")[0].activeSelf);
		Assert.True(active.targets[0].activeSelf);
	}

	[Fact]
	public void J16_BossTwo_keeps_one_live_copy_per_slot_and_shows_again_when_one_is_gone() {
		BossTwo boss = Scene.Add<BossTwo>(stage,"boss");
		boss.gameObject.AddComponent<Animator>();
		boss.gameObject.AddComponent<SpriteRenderer>();
		boss.copys = new GameObject[] { Scene.Go("a",boss.gameObject),Scene.Go("b",boss.gameObject) };
		boss.target = Scene.Go("target",stage);
		stage.SetActive(true);
		boss.SendMessage("zhaohuan");
		boss.SendMessage("zhaohuan");
		Assert.Single(Copies("a"));
		Assert.Single(Copies("b"));
		boss.SendMessage("finish");
		Scene.Frames(1);
		Assert.False(boss.GetComponent<SpriteRenderer>().enabled);
		Object.Destroy(Copies("a")[0]);
		Scene.Frames(1);
		Assert.True(boss.GetComponent<SpriteRenderer>().enabled);
		Assert.True(boss.GetComponent<Animator>().enabled);
		boss.SendMessage("zhaohuan");
		Assert.Single(Copies("a"));
		Assert.Single(Copies("b"));
	}
}
