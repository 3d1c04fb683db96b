/*
 * Builds the level's objects under a root that stays inactive until the end of the constructor, so
 * no script wakes before Main's fields point at its labels, buttons, panels and game template. The
 * control buttons get no target, while stop, play, menu, playAgain, nextScene and playAgainGk send
 * to Main's object. The tool panel, the end screen and the two tutorial pages start hidden.
 * BuildGame makes the game template, which is itself inactive, so activating the root leaves the
 * player and the goal asleep.
 */
using UnityEngine;

/// <summary>
/// Level 1 as its scene holds it: Main with its music, labels and screens, the loading screen, the
/// control buttons and the inactive game template with the player, the ground and the goal.
/// </summary>
public class Level {
	public GameObject root, ui, game, hud, tool, end, newTitle, oldTitle, tutorials, loading;
	public GameObject stop, play, nextScene, menu, playAgain, playAgainGk;
	public GameObject right, left, release, jump, attack;
	public Main main;
	public AudioSource music, pauseMusic;
	public UILabel time, life, endTime, endBest;

	public Level(int points = 1) {
		root = Scene.Go("scene");
		ui = Scene.Go("UI Root",root);
		ui.AddComponent<Camera>();
		ui.AddComponent<UICamera>();
		main = Scene.Add<Main>(ui,"main");
		music = main.gameObject.AddComponent<AudioSource>();
		pauseMusic = main.gameObject.AddComponent<AudioSource>();
		main.points = points;
		// With the default points of 1, this is 2.
		main.nextSceneIndex = points + 1;
		main.startResetTime = true;
		hud = Scene.Go("hud",ui);
		main.time = time = Scene.Add<UILabel>(hud,"time");
		main.uiLife = life = Scene.Add<UILabel>(hud,"life");
		stop = Scene.Button(hud,"stop",main.gameObject);
		right = Scene.Button(hud,"keyNextPress");
		left = Scene.Button(hud,"keyBackPress");
		release = Scene.Button(hud,"keyRelease");
		jump = Scene.Button(hud,"keyB");
		attack = Scene.Button(hud,"keyA");
		// The order here sets each button's index in uiControl: right 0, left 1, release 2, jump
		// 3, attack 4.
		main.uiControl = new GameObject[] { right,left,release,jump,attack };
		main.uiTool = tool = Scene.Go("tool",ui);
		play = Scene.Button(tool,"play",main.gameObject);
		menu = Scene.Button(tool,"menu",main.gameObject);
		playAgain = Scene.Button(tool,"playAgain",main.gameObject);
		tool.SetActive(false);
		main.uioEnd = end = Scene.Go("end",ui);
		main.uioEndTime = endTime = Scene.Add<UILabel>(end,"time");
		main.uioEndBackTime = endBest = Scene.Add<UILabel>(end,"best");
		main.uioEndNewTitle = newTitle = Scene.Go("new",end);
		main.uioEndOldTitle = oldTitle = Scene.Go("old",end);
		nextScene = Scene.Button(end,"nextScene",main.gameObject);
		playAgainGk = Scene.Button(end,"playAgainGk",main.gameObject);
		end.SetActive(false);
		main.tutorials = tutorials = Scene.Go("tutorials",ui);
		for(int i = 0; i < 2; i++) Scene.Go(i.ToString(),tutorials).SetActive(false);
		Loading load = Scene.Add<Loading>(ui,"loading");
		load.destroyObject = new GameObject[] { hud };
		loading = load.gameObject;
		main.game = game = BuildGame(root);
		root.SetActive(true);
	}

	/// <summary>
	/// The template that Main clones for each play: the player with what PlayerControl looks up, a
	/// layer-15 ground under it, and the goal.
	/// </summary>
	static GameObject BuildGame(GameObject parent) {
		GameObject game = Scene.Go("game",parent);
		game.SetActive(false);
		PlayerControl player = Scene.Add<PlayerControl>(game,"player",(int)Tools.LayerName.player);
		GameObject p = player.gameObject;
		p.AddComponent<Animator>();
		p.AddComponent<Rigidbody2D>();
		p.AddComponent<CircleCollider2D>().radius = 0.1f;
		Scene.Add<Animator>(p,"paopao");
		Scene.Add<Animator>(p,"buff");
		Scene.Go("penSe",p).SetActive(false);
		// Indices 0 to 4 hold jump, fall, shoot, hit and attack.
		player.sounds = new AudioClip[] { new AudioClip("jump"),new AudioClip("fall"),new AudioClip("shoot"),new AudioClip("hit"),new AudioClip("attack") };
		// danyao hangs from game, not from the player, 0.2 right of and 0.9 above the game's
		// origin.
		player.danyao = Scene.Go("danyao",game);
		player.danyao.transform.localPosition = new Vector3(0.2f,0.9f,0);
		player.danyao.SetActive(false);
		BoxCollider2D ground = Scene.Add<BoxCollider2D>(game,"ground",(int)Tools.LayerName.pengzhuang);
		// A 100 × 0.2 box centred 0.7 up, so it spans x −50 to 50 and y 0.6 to 0.8 within the game
		// object.
		ground.size = new Vector2(100,0.2f);
		ground.transform.localPosition = new Vector3(0,0.7f,0);
		// Program sends die to this goal on the running clone to end the level.
		Scene.Add<DieMessage>(game,"goal").sound = new AudioClip("win");
		return game;
	}
}
