using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The level's flow: timer, pause, end screen, replay, loading, menu, level select and tutorial book.
/// </summary>
public class LevelTests {
	public LevelTests() { Scene.Reset(); }

	[Fact]
	public void J01_timer_counts_as_m_ss_hh_and_stands_still_while_paused() {
		Level level = new Level();
		Scene.Frames(75.5f,0.5f);
		Assert.Equal("1:15:50",level.time.text);
		Scene.Click(level.stop);
		Scene.Frames(2,0.5f);
		Assert.Equal("1:15:50",level.time.text);
	}

	[Fact]
	public void J02_pause_shows_the_tool_panel_and_mutes_then_resume_reverses_it() {
		Level level = new Level();
		GameObject river = Scene.Go("river");
		OnEnableSound loop = Scene.Add<OnEnableSound>(river,"loop");
		loop.loop = true;
		river.SetActive(true);
		Scene.Frames(0.5f);
		Scene.Click(level.stop);
		Assert.True(level.tool.activeSelf);
		Assert.Equal(0,Time.timeScale);
		Assert.False(level.music.isPlaying);
		Assert.True(level.pauseMusic.isPlaying);
		Assert.Equal(0,OnEnableSound.all[0].volume);
		Scene.Click(level.play);
		Assert.False(level.tool.activeSelf);
		Assert.Equal(1,Time.timeScale);
		Assert.True(level.music.isPlaying);
		Assert.False(level.pauseMusic.isPlaying);
		Assert.Equal(1,OnEnableSound.all[0].volume);
	}

	static Level Finish(float stored) {
		if(stored > 0) PlayerPrefs.SetFloat("gk1",stored);
		Level level = new Level();
		Scene.Frames(10);
		level.main.gameClone.transform.Find("goal").SendMessage("die");
		return level;
	}

	[Fact]
	public void J03_die_shows_the_end_screen_and_stores_a_faster_time() {
		Level level = Finish(20);
		Assert.True(level.end.activeSelf);
		Assert.Equal(0,Time.timeScale);
		Assert.Equal("0:10:0",level.endTime.text);
		Assert.Equal("0:20:0",level.endBest.text);
		Assert.True(level.newTitle.activeSelf);
		Assert.False(level.oldTitle.activeSelf);
		Assert.Equal(10,PlayerPrefs.GetFloat("gk1"));
	}

	[Theory]
	[InlineData(0,true)]
	[InlineData(10,false)]
	public void A_first_clear_shows_its_time_as_best_and_a_tie_keeps_the_old_record(float stored, bool record) {
		Level level = Finish(stored);
		Assert.Equal("0:10:0",level.endBest.text);
		Assert.Equal(record,level.newTitle.activeSelf);
		Assert.Equal(!record,level.oldTitle.activeSelf);
		Assert.Equal(10,PlayerPrefs.GetFloat("gk1"));
	}

	[Fact]
	public void J04_replay_makes_a_new_clone_and_falls_respawn_until_the_lives_run_out() {
		Level level = new Level();
		Scene.Frames(0.5f);
		GameObject first = level.main.gameClone;
		Scene.Click(level.stop);
		Scene.Click(level.playAgain);
		Scene.Frames(0.125f);
		Assert.True(first == null);
		Assert.True(level.main.gameClone.activeSelf);
		Assert.Same(PlayerControl.current.gameObject,level.right.GetComponent<UIButtonMessage>().target);
		for(int spare = 3; spare >= 0; spare--) {
			PlayerControl.current.xuanya();
			Scene.Frames(1);
			Assert.Equal(spare.ToString(),level.life.text);
		}
		GameObject second = level.main.gameClone;
		PlayerControl.current.xuanya();
		Scene.Frames(1);
		Assert.True(second == null);
		Assert.True(level.main.gameClone.activeSelf);
		Assert.Equal("4",level.life.text);
	}

	[Theory]
	[InlineData("nextScene",3)]
	[InlineData("die",3)]
	[InlineData("trigger",3)]
	[InlineData("menu",0)]
	[InlineData("playAgainGk",6)]
	public void J05_leaving_shows_the_loading_screen_and_loads_the_level_3_s_later(string how, int scene) {
		Level level = new Level(2);
		Scene.Frames(0.5f);
		if(how == "die") Scene.Add<DieNextScene>(level.root,how).SendMessage("die");
		else if(how == "trigger") Scene.Add<LoadScene>(level.root,how).SendMessage("OnTriggerEnter2D",PlayerControl.current.collider2D);
		else {
			GameObject button = how == "menu" ? level.menu : how == "nextScene" ? level.nextScene : level.playAgainGk;
			button.transform.parent.gameObject.SetActive(true);
			Scene.Click(button);
		}
		Scene.Frames(2.875f);
		Assert.True(level.loading.activeSelf);
		Assert.True(level.hud == null);
		Assert.Equal(-1,Application.loadedLevel);
		Scene.Frames(0.125f);
		Assert.Equal(scene,Application.loadedLevel);
		Assert.Equal(2,Loading.backGk);
	}

	[Theory]
	[InlineData(0,5)]
	[InlineData(19,5)]
	[InlineData(3,3)]
	public void Level_0_and_the_tutorial_are_never_stored_as_the_last_level(int points, int stored) {
		PlayerPrefs.SetInt("backGk",5);
		new Level(points);
		Scene.Frames(0.125f);
		Assert.Equal(stored,Loading.backGk);
	}

	static MenuInit Menu() {
		GameObject root = Scene.Go("menu");
		MenuInit menu = Scene.Add<MenuInit>(root,"init");
		menu.logo = Scene.Go("logo",root);
		menu.logoJump = Scene.Go("logoJump",root);
		menu.select = Scene.Go("select",root);
		Scene.Button(root,"goTutorials",menu.gameObject);
		Scene.Button(root,"backLogo",menu.gameObject);
		Scene.Add<Loading>(root,"loading");
		root.SetActive(true);
		return menu;
	}

	[Fact]
	public void J06_menu_shows_the_logo_once_a_run_and_goTutorials_loads_19_only_the_first_time() {
		MenuInit menu = Menu();
		Assert.True(menu.logo.activeSelf);
		Assert.False(menu.select.activeSelf);
		Scene.Frames(5.875f);
		Assert.False(menu.logoJump.activeSelf);
		Scene.Frames(0.125f);
		Assert.True(menu.logoJump.activeSelf);
		Scene.Click(menu.transform.parent.Find("goTutorials").gameObject);
		Scene.Frames(3);
		Assert.Equal(19,Application.loadedLevel);
		Application.loadedLevel = -1;
		menu = Menu();
		Assert.False(menu.logo.activeSelf);
		Assert.True(menu.select.activeSelf);
		menu.select.SetActive(false);
		Scene.Click(menu.transform.parent.Find("goTutorials").gameObject);
		Scene.Frames(3);
		Assert.True(menu.select.activeSelf);
		Assert.Equal(-1,Application.loadedLevel);
		Scene.Click(menu.transform.parent.Find("backLogo").gameObject);
		Scene.Frames(3);
		Assert.Equal(19,Application.loadedLevel);
	}

	[Fact]
	public void J07_level_select_opens_level_n_only_after_a_best_time_on_level_n_minus_1() {
		PlayerPrefs.SetFloat("gk1",75.5f);
		PlayerPrefs.SetInt("backGk",2);
		GameObject select = Scene.Go("select");
		GameObject[] levels = new GameObject[4];
		for(int n = 1; n <= 3; n++) {
			GameObject g = levels[n] = Scene.Go(n.ToString(),select);
			g.AddComponent<Collider>();
			Scene.Go("light",g);
			Scene.Go("use",g);
			Scene.Add<UILabel>(Scene.Go("GameObject",g),"time");
			Scene.Go("Texture",g);
			if(n > 1) g.AddComponent<UIButtonMessage>().functionName = "open";
			g.AddComponent<OpenGame>();
		}
		Scene.Add<Loading>(select,"loading");
		select.SetActive(true);
		Assert.Equal("open",levels[1].GetComponent<UIButtonMessage>().functionName);
		Assert.Equal("1:15:50",levels[1].transform.GetComponentsInChildren<UILabel>()[0].text);
		Assert.False(levels[1].transform.Find("light").gameObject.activeSelf);
		Assert.True(levels[2].transform.Find("light").gameObject.activeSelf);
		Assert.True(levels[2].collider.enabled);
		Assert.True(levels[2].transform.Find("use").gameObject.activeSelf);
		Assert.False(levels[2].transform.Find("GameObject").gameObject.activeSelf);
		Assert.False(levels[3].collider.enabled);
		Assert.True(levels[3].transform.Find("Texture").gameObject.activeSelf);
		Assert.False(levels[3].transform.Find("use").gameObject.activeSelf);
		Scene.Click(levels[2]);
		Scene.Frames(3);
		Assert.Equal(Config.GK[2],Application.loadedLevel);
	}

	[Fact]
	public void J08_tutorial_book_turns_pages_starts_the_game_and_shows_tutorials() {
		Level level = new Level();
		GameObject root = Scene.Go("tutorial");
		Page page = Scene.Add<Page>(root,"page");
		GameObject book = Scene.Go("book",root);
		page.book = new Animator[11];
		for(int i = 0; i < 11; i++) page.book[i] = Scene.Add<Animator>(book,"page" + i);
		page.backObject = Scene.Button(root,"back",page.gameObject);
		page.nextObject = Scene.Button(root,"next",page.gameObject);
		page.startObject = Scene.Button(root,"startGame",page.gameObject);
		page.controlObject = level.hud;
		page.lifeObject = level.life.gameObject;
		SelectTutorials trigger = Scene.Add<SelectTutorials>(root,"trigger");
		trigger.index = 1;
		root.SetActive(true);
		Scene.Frames(0.25f);
		Assert.False(level.main.gameClone.activeSelf);
		Assert.False(page.backObject.activeSelf);
		Assert.False(page.startObject.activeSelf);
		for(int i = 0; i < 10; i++) Scene.Click(page.nextObject);
		Assert.True(page.book[9].GetCurrentAnimatorStateInfo(0).IsName("NEXT"));
		Assert.True(page.backObject.activeSelf);
		Assert.False(page.nextObject.activeSelf);
		Assert.True(page.startObject.activeSelf);
		Scene.Click(page.backObject);
		Assert.True(page.book[9].GetCurrentAnimatorStateInfo(0).IsName("back"));
		Assert.True(page.nextObject.activeSelf);
		Assert.False(page.startObject.activeSelf);
		Scene.Click(page.nextObject);
		Scene.Click(page.startObject);
		Assert.True(level.main.gameClone.activeSelf);
		Assert.True(level.hud.activeSelf);
		Assert.False(book.activeSelf);
		Assert.False(page.gameObject.activeSelf);
		trigger.SendMessage("OnTriggerEnter2D",PlayerControl.current.collider2D);
		Assert.True(level.tutorials.transform.Find("1").gameObject.activeSelf);
		Assert.False(level.tutorials.transform.Find("0").gameObject.activeSelf);
	}
}
