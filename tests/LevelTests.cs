/*
 * Exercises the level flow through the Scene helpers: each test builds a Level or a menu, advances
 * time with Frames and presses buttons with Click. It then checks labels, active objects,
 * Time.timeScale, PlayerPrefs keys and Application.loadedLevel. The tests share static state such
 * as PlayerPrefs, Loading.backGk, PlayerControl.current and OnEnableSound.all, so parallel runs
 * are turned off for the whole assembly and each test begins with Reset.
 */
using UnityEngine;
using Xunit;
using static Scene;
using static Xunit.Assert;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests {
	/// <summary>
	/// xUnit creates a new instance for each test, so Reset runs before every test.
	/// </summary>
	public LevelTests() { Reset(); }

	[Fact]
	public void J01_timer_counts_as_m_ss_hh_and_stands_still_while_paused() {
		Level level = new Level();
		// 75.5 s is expected to read 1:15:50: the 75 s make one minute and 15 seconds, and the
		// half second shows as 50 hundredths.
		Frames(75.5f,0.5f);
		Equal("1:15:50",level.time.text);
		Click(level.stop);
		// Two more seconds after stop must leave the text unchanged, because the paused clock does
		// not run.
		Frames(2,0.5f);
		Equal("1:15:50",level.time.text);
	}

	[Fact]
	public void J02_pause_shows_the_tool_panel_and_mutes_then_resume_reverses_it() {
		Level level = new Level();
		GameObject river = Go("river");
		// A looping OnEnableSound on an active object is the sound that pause should mute; the
		// test expects to find it at OnEnableSound.all[0].
		OnEnableSound loop = Add<OnEnableSound>(river,"loop");
		loop.loop = true;
		river.SetActive(true);
		Frames(0.5f);
		Click(level.stop);
		True(level.tool.activeSelf);
		Equal(0,Time.timeScale);
		True(!level.music.isPlaying && level.pauseMusic.isPlaying);
		Equal(0,OnEnableSound.all[0].volume);
		Click(level.play);
		False(level.tool.activeSelf);
		Equal(1,Time.timeScale);
		True(level.music.isPlaying && !level.pauseMusic.isPlaying);
		Equal(1,OnEnableSound.all[0].volume);
	}

	/// <summary>
	/// Each case follows a 10 s run. A stored best of 20 is beaten: the new title shows, the old
	/// best 0:20:0 is displayed and 10 is stored. A stored value of 0 skips the write, so the run
	/// counts as a first clear with best 0:10:0. An equal stored 10 is not faster, so the old title
	/// shows and 10 is kept.
	/// </summary>
	[Theory]
	[InlineData(20,true,"0:20:0",10)]
	[InlineData(0,true,"0:10:0",10)]
	[InlineData(10,false,"0:10:0",10)]
	public void J03_die_shows_the_end_screen_with_a_new_record_only_when_faster_and_a_first_clear_as_best(float stored, bool record, string best, float kept) {
		if(stored > 0) PlayerPrefs.SetFloat("gk1",stored);
		Level level = new Level();
		Frames(10);
		// The run ends when die is sent to the goal child of the running clone.
		level.main.gameClone.transform.Find("goal").SendMessage("die");
		True(level.end.activeSelf);
		Equal(0,Time.timeScale);
		Equal("0:10:0",level.endTime.text);
		Equal(best,level.endBest.text);
		True(level.newTitle.activeSelf == record && level.oldTitle.activeSelf != record);
		Equal(kept,PlayerPrefs.GetFloat("gk1"));
	}

	[Fact]
	public void J04_replay_makes_a_new_clone_and_falls_respawn_until_the_lives_run_out() {
		Level level = new Level();
		Frames(0.5f);
		GameObject first = level.main.gameClone;
		Click(level.stop);
		Click(level.playAgain);
		// Within 0.125 s of playAgain the first clone must be destroyed and a new active clone
		// must be in place. The right button's message target must also move to the new player.
		Frames(0.125f);
		True(first == null && level.main.gameClone.activeSelf);
		Same(PlayerControl.current.gameObject,level.right.GetComponent<UIButtonMessage>().target);
		// As spare counts 3 down to 0, each fall lowers the life label by one. A fifth fall with
		// no lives left replaces the clone and resets the label to 4.
		for(int spare = 3; spare >= 0; spare--) {
			PlayerControl.current.xuanya();
			Frames(1);
			Equal(spare.ToString(),level.life.text);
		}
		GameObject second = level.main.gameClone;
		PlayerControl.current.xuanya();
		Frames(1);
		True(second == null && level.main.gameClone.activeSelf);
		Equal("4",level.life.text);
	}

	[Theory]
	[InlineData("nextScene",3)]
	[InlineData("die",3)]
	[InlineData("trigger",3)]
	[InlineData("menu",0)]
	[InlineData("playAgainGk",6)]
	public void J05_leaving_shows_the_loading_screen_and_loads_the_level_3_s_later(string how, int scene) {
		// Level 2 is built so that Loading.backGk can be checked as 2 at the end. The die and
		// trigger routes use a DieNextScene or LoadScene added to the root; the other routes end
		// or stop the level and then click the matching button.
		Level level = new Level(2);
		Frames(0.5f);
		if(how == "die") Add<DieNextScene>(level.root,how).SendMessage("die");
		else if(how == "trigger") Add<LoadScene>(level.root,how).SendMessage("OnTriggerEnter2D",PlayerControl.current.collider2D);
		else {
			level.main.SendMessage(how == "menu" ? "stop" : "end",level.root);
			Click(how == "menu" ? level.menu : how == "nextScene" ? level.nextScene : level.playAgainGk);
		}
		// At 2.875 s the loading screen must be up and the HUD destroyed, with no level loaded yet
		// (-1). The load must land at the 3 s mark.
		Frames(2.875f);
		True(level.loading.activeSelf && level.hud == null);
		Equal(-1,Application.loadedLevel);
		Frames(0.125f);
		Equal(scene,Application.loadedLevel);
		Equal(2,Loading.backGk);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(19)]
	public void Level_0_and_the_tutorial_are_never_stored_as_the_last_level(int points) {
		// Setting 5 first gives a value that must survive. Both 0 and 19 (the level that
		// goTutorials loads in J06) must leave it unchanged.
		Loading.backGk = 5;
		Loading.backGk = points;
		Equal(5,Loading.backGk);
	}

	/// <summary>
	/// Builds and activates a menu root with logo, logoJump and select children, a goTutorials and
	/// a backLogo button aimed at the MenuInit object, and a Loading component. Calling it a second
	/// time builds another menu within the same run.
	/// </summary>
	static MenuInit Menu() {
		GameObject root = Go("menu");
		MenuInit menu = Add<MenuInit>(root,"init");
		menu.logo = Go("logo",root);
		menu.logoJump = Go("logoJump",root);
		menu.select = Go("select",root);
		Button(root,"goTutorials",menu.gameObject);
		Button(root,"backLogo",menu.gameObject);
		Add<Loading>(root,"loading");
		root.SetActive(true);
		return menu;
	}

	[Fact]
	public void J06_menu_shows_the_logo_once_a_run_and_goTutorials_loads_19_only_the_first_time() {
		MenuInit menu = Menu();
		True(menu.logo.activeSelf && !menu.select.activeSelf);
		// logoJump must stay hidden until the 6 s mark: it is still off at 5.875 s and on one
		// 0.125 s frame later.
		Frames(5.875f);
		False(menu.logoJump.activeSelf);
		Frames(0.125f);
		True(menu.logoJump.activeSelf);
		Click(menu.transform.parent.Find("goTutorials").gameObject);
		Frames(3);
		Equal(19,Application.loadedLevel);
		// Clearing loadedLevel lets the later checks tell whether a second load happened.
		Application.loadedLevel = -1;
		// A second menu in the same run skips the logo and opens on select. After that,
		// goTutorials only reopens select and loads nothing, while backLogo still loads 19.
		menu = Menu();
		True(!menu.logo.activeSelf && menu.select.activeSelf);
		menu.select.SetActive(false);
		Click(menu.transform.parent.Find("goTutorials").gameObject);
		Frames(3);
		True(menu.select.activeSelf);
		Equal(-1,Application.loadedLevel);
		Click(menu.transform.parent.Find("backLogo").gameObject);
		Frames(3);
		Equal(19,Application.loadedLevel);
	}

	[Fact]
	public void J07_level_select_opens_level_n_only_after_a_best_time_on_level_n_minus_1() {
		// A best of 75.5 s on level 1 (shown as 1:15:50) unlocks level 2 only. Level 3 stays
		// locked because no best is stored for level 2.
		PlayerPrefs.SetFloat("gk1",75.5f);
		PlayerPrefs.SetInt("backGk",2);
		GameObject select = Go("select");
		GameObject[] levels = new GameObject[4];
		for(int n = 1; n <= 3; n++) {
			GameObject g = levels[n] = Go(n.ToString(),select);
			g.AddComponent<Collider>();
			Go("light",g);
			Go("use",g);
			Add<UILabel>(Go("GameObject",g),"time");
			Go("Texture",g);
			// Only levels 2 and 3 get the open function name here; level 1 is expected to receive
			// it from OpenGame.
			if(n > 1) g.AddComponent<UIButtonMessage>().functionName = "open";
			g.AddComponent<OpenGame>();
		}
		Add<Loading>(select,"loading");
		select.SetActive(true);
		bool Shown(int n, string child) => levels[n].transform.Find(child).gameObject.activeSelf;
		Equal("open",levels[1].GetComponent<UIButtonMessage>().functionName);
		Equal("1:15:50",levels[1].transform.GetComponentsInChildren<UILabel>()[0].text);
		True(Shown(2,"light") && !Shown(1,"light"));
		True(levels[2].collider.enabled && Shown(2,"use") && !Shown(2,"GameObject"));
		False(levels[3].collider.enabled || Shown(3,"use") || !Shown(3,"Texture"));
		Click(levels[2]);
		Frames(3);
		// Level n is loaded through Config.GK, not by its own number.
		Equal(Config.GK[2],Application.loadedLevel);
	}

	[Fact]
	public void J08_tutorial_book_turns_pages_starts_the_game_and_shows_tutorials() {
		Level level = new Level();
		GameObject root = Go("tutorial");
		Page page = Add<Page>(root,"page");
		GameObject book = Go("book",root);
		// There are eleven pages: ten clicks on next reach the last turn, which plays on book[9].
		page.book = new Animator[11];
		for(int i = 0; i < 11; i++) page.book[i] = Add<Animator>(book,"page" + i);
		page.backObject = Button(root,"back",page.gameObject);
		page.nextObject = Button(root,"next",page.gameObject);
		page.startObject = Button(root,"startGame",page.gameObject);
		page.controlObject = level.hud;
		page.lifeObject = level.life.gameObject;
		SelectTutorials trigger = Add<SelectTutorials>(root,"trigger");
		trigger.index = 1;
		root.SetActive(true);
		Frames(0.25f);
		// While the book is open, the game clone and the back button stay hidden.
		False(level.main.gameClone.activeSelf || page.backObject.activeSelf);
		for(int i = 0; i < 10; i++) Click(page.nextObject);
		True(page.book[9].GetCurrentAnimatorStateInfo(0).IsName("NEXT"));
		True(page.backObject.activeSelf && page.startObject.activeSelf && !page.nextObject.activeSelf);
		Click(page.backObject);
		True(page.book[9].GetCurrentAnimatorStateInfo(0).IsName("back"));
		True(page.nextObject.activeSelf && !page.startObject.activeSelf);
		// Moving forward again brings back the start button, which closes the book and starts the
		// game with the HUD shown.
		Click(page.nextObject);
		Click(page.startObject);
		True(level.main.gameClone.activeSelf && level.hud.activeSelf);
		False(book.activeSelf || page.gameObject.activeSelf);
		// A trigger with index 1 must show the tutorial child named 1.
		trigger.SendMessage("OnTriggerEnter2D",PlayerControl.current.collider2D);
		True(level.tutorials.transform.Find("1").gameObject.activeSelf);
	}
}
