/*
 * Builds relay, sound and UI components under a fresh "stage" object, activates it, then delivers
 * trigger, collision, click or custom messages and checks which objects became shown, hidden or
 * destroyed. The constructor resets the scene and adds the CircleCollider2D "other", which every
 * test uses as the touching collider. Each test sets component fields before
 * stage.SetActive(true), because several assertions check the state produced at activation itself.
 * FinishActive serves as a receiver whose object is hidden once its "finish" message arrives.
 */
using UnityEngine;
using Xunit;
using static Scene;
using static Xunit.Assert;

public class RelayTests {
	GameObject stage;
	Collider2D other;

	public RelayTests() {
		Reset();
		stage = Go("stage");
		other = Add<CircleCollider2D>(stage,"other");
	}

	[Fact]
	public void J19_relays_show_hide_send_and_destroy_as_each_says() {
		OnActive onActive = Add<OnActive>(stage,"onActive");
		onActive.target = new GameObject[] { Go("a",stage) };
		onActive.remove = true;
		OnActiveChild child = Add<OnActiveChild>(stage,"child"), lone = Add<OnActiveChild>(stage,"lone");
		child.target = Go("b",stage);
		OnActiveMessage message = Add<OnActiveMessage>(stage,"message");
		message.target = Add<FinishActive>(stage,"finish").gameObject;
		message.funName = "finish";
		OnEnableActive enable = Add<OnEnableActive>(stage,"enable");
		enable.trueObject = new GameObject[] { Go("c",stage) };
		enable.falseObject = new GameObject[] { Go("d",stage) };
		// trueObject starts inactive so the check after activation shows that OnEnableActive
		// turned it on.
		enable.trueObject[0].SetActive(false);
		BoxCollider2D door = Add<BoxCollider2D>(stage,"door");
		NewBehaviourScript collider = Add<NewBehaviourScript>(door.gameObject,"switch");
		EndActive end = Add<EndActive>(stage,"end");
		end.backTarget = Go("e",stage);
		DestroyMessage gone = Add<DestroyMessage>(stage,"gone");
		gone.target = Add<FinishActive>(stage,"finish2").gameObject;
		gone.funName = "finish";
		stage.SetActive(true);
		// On activation OnActive and OnActiveChild hide their targets.
		True(!onActive.target[0].activeSelf && !child.target.activeSelf);
		True(enable.trueObject[0].activeSelf && !enable.falseObject[0].activeSelf);
		// Entry shows targets a and b, makes FinishActive hide its own object through the "finish"
		// message, and leaves the door collider enabled.
		foreach(Component relay in new Component[] { onActive,child,message,collider }) relay.SendMessage("OnTriggerEnter2D",other);
		True(onActive.target[0].activeSelf && child.target.activeSelf && !message.target.activeSelf && door.enabled);
		// lone gets an exit without ever having had an entry. By the end of the test it is
		// expected to be destroyed.
		foreach(Component relay in new Component[] { child,lone,collider }) relay.SendMessage("OnTriggerExit2D",other);
		True(!child.target.activeSelf && !door.enabled);
		// backEnd and then playEnd must leave both backTarget and end's own object hidden.
		end.SendMessage("backEnd");
		end.SendMessage("playEnd");
		False(end.backTarget.activeSelf || end.gameObject.activeSelf);
		// Destroying DestroyMessage's object must still deliver "finish" to its target before the
		// next frame's check.
		Object.Destroy(gone.gameObject);
		Frames(0.125f);
		True(onActive == null && lone == null && !gone.target.activeSelf);
	}

	/// <summary>
	/// Rows give the default, enter-only and exit-only cases. onEnter and onExit are the expected
	/// sends.
	/// </summary>
	[Theory]
	[InlineData(false,false,true,true)]
	[InlineData(true,false,true,false)]
	[InlineData(false,true,false,true)]
	public void OnFunction_sends_on_enter_and_exit_unless_limited_to_one(bool onelyEnter, bool onelyExit, bool onEnter, bool onExit) {
		OnFunction relay = Add<OnFunction>(stage,"relay");
		relay.target = Add<FinishActive>(stage,"target").gameObject;
		relay.funName = "finish";
		relay.onelyEnter = onelyEnter;
		relay.onelyExit = onelyExit;
		stage.SetActive(true);
		relay.SendMessage("OnTriggerEnter2D",other);
		Equal(onEnter,!relay.target.activeSelf);
		// The target is shown again so that the exit's send is observed separately from the
		// entry's.
		relay.target.SetActive(true);
		relay.SendMessage("OnTriggerExit2D",other);
		Equal(onExit,!relay.target.activeSelf);
	}

	/// <summary>
	/// Rows are (enter, no delay, kept), (enter, 0.5 s delay, destroyed after 1 s) and (exit, 0.25
	/// s delay, destroyed after 0.5 s).
	/// </summary>
	[Theory]
	[InlineData(true,0,0)]
	[InlineData(true,0.5f,1)]
	[InlineData(false,0.25f,0.5f)]
	public void OnPlay_plays_after_its_delay_and_destroys_its_target_after_its_time(bool isEnter, float invokeTime, float destroyTime) {
		OnPlay play = Add<OnPlay>(stage,"open");
		Animator anim = play.gameObject.AddComponent<Animator>();
		play.isEnter = isEnter;
		play.invokeTime = invokeTime;
		play.destroyTime = destroyTime;
		stage.SetActive(true);
		Frames(0.125f);
		play.SendMessage(isEnter ? "OnCollisionEnter2D" : "OnCollisionExit2D",new Collision2D(other.gameObject));
		// A trigger message of the opposite kind is sent too. With no delay the open state must
		// already be current.
		play.SendMessage(isEnter ? "OnTriggerExit2D" : "OnTriggerEnter2D",other);
		Equal(invokeTime == 0,anim.GetCurrentAnimatorStateInfo(0).IsName("open"));
		Frames(invokeTime + destroyTime);
		True(anim.GetCurrentAnimatorStateInfo(0).IsName("open"));
		// The OnPlay component is destroyed only when destroyTime is above zero. With a zero time
		// it survives.
		Equal(destroyTime > 0,play == null);
	}

	[Fact]
	public void Rainbow_stops_on_entry_and_rearms_after_restTime() {
		Animator anim = Add<Animator>(stage,"rainbow");
		Rainbow rainbow = anim.gameObject.AddComponent<Rainbow>();
		stage.SetActive(true);
		// After 2 s tu is set. It is cleared by hand so the later checks can tell whether Rainbow
		// set it again.
		Frames(2);
		True(anim.GetBool("tu"));
		anim.SetBool("tu",false);
		rainbow.SendMessage("OnTriggerEnter2D",other);
		// Entry leaves count at 0. Four seconds later tu is still off and count is 1, and after 2
		// s more tu is on again.
		Equal(0,anim.GetInteger("count"));
		Frames(4);
		False(anim.GetBool("tu"));
		Equal(1,anim.GetInteger("count"));
		Frames(2);
		True(anim.GetBool("tu"));
	}

	[Fact]
	public void J20_sounds_loop_on_the_UI_camera_while_enabled_or_play_once() {
		GameObject ui = Go("ui",stage);
		ui.AddComponent<Camera>();
		ui.AddComponent<UICamera>();
		OnEnableSound loop = Add<OnEnableSound>(stage,"loop");
		loop.loop = true;
		loop.sound = new AudioClip("river");
		Add<OnEnableSound>(stage,"once").sound = new AudioClip("bell");
		OnPlaySound touch = Add<OnPlaySound>(stage,"touch");
		touch.sound = new AudioClip("step");
		SelectSound select = Add<SelectSound>(stage,"select");
		select.sound = new AudioClip[] { new AudioClip("a"),new AudioClip("b") };
		stage.SetActive(true);
		// The looping sound is the first entry of OnEnableSound.all and plays on the UI camera's
		// object.
		AudioSource river = OnEnableSound.all[0];
		True(river.loop && river.isPlaying && river.gameObject == ui && river.clip == loop.sound);
		// One-shot sounds are read from the second AudioSource on ui, so each later call reports
		// the newest clip.
		string Played() => ui.GetComponents<AudioSource>()[1].clip.name;
		Equal("bell",Played());
		touch.SendMessage("OnTriggerEnter2D",other);
		Equal("step",Played());
		select.SendMessage("selectSound",1);
		Equal("b",Played());
		// Disabling the looping object destroys its source and empties the list. Re-enabling
		// creates a new source.
		loop.gameObject.SetActive(false);
		Frames(0.125f);
		Empty(OnEnableSound.all);
		True(river == null);
		loop.gameObject.SetActive(true);
		True(OnEnableSound.all[0] != null && OnEnableSound.all[0] != river);
	}

	[Fact]
	public void J22_fps_shows_the_mean_frame_rate_every_half_second() {
		UILabel label = Add<UILabel>(stage,"fps");
		label.gameObject.AddComponent<Fps>();
		stage.SetActive(true);
		// One 0.25 s frame and then 0.125 s leave the label empty. The next 0.125 s completes half
		// a second and shows the rate with two decimals.
		Host.Frame(0.25f);
		Frames(0.125f);
		Equal("",label.text);
		Frames(0.125f);
		Equal("6.67",label.text);
	}

	[Fact]
	public void J23_levels_load_by_the_object_number_or_levelName_and_not_when_it_is_empty() {
		LoadLevelOnClick named = Add<LoadLevelOnClick>(stage,"named"), empty = Add<LoadLevelOnClick>(stage,"empty");
		named.levelName = "castle";
		stage.SetActive(true);
		// The component with an empty levelName survives its click, which the test takes as no
		// load.
		Click(empty.gameObject);
		Frames(0.125f);
		True(empty != null);
		Click(named.gameObject);
		Frames(0.125f);
		Equal("castle",Application.loadedLevelName);
		stage = Go("stage");
		ChangeNameScene change = Add<ChangeNameScene>(stage,"change");
		stage.SetActive(true);
		// ChangeNameScene loads the level whose index is the clicked object's name, so "7" loads
		// level 7.
		change.SendMessage("loadScene",Go("7",stage));
		Frames(0.125f);
		Equal(7,Application.loadedLevel);
	}

	[Fact]
	public void J24_examples_turn_their_objects() {
		LookAtTarget look = Add<LookAtTarget>(stage,"look");
		look.target = Go("target",stage).transform;
		look.target.position = new Vector3(1,0,0);
		PanWithMouse pan = Add<PanWithMouse>(stage,"pan");
		Spin spin = Add<Spin>(stage,"spin");
		SpinWithMouse drag = Add<SpinWithMouse>(stage,"drag");
		Add<Camera>(stage,"camera");
		WindowAutoYaw window = Add<WindowAutoYaw>(stage,"window");
		window.transform.position = new Vector3(-7.5f,0,0);
		// The mouse sits at the right edge, halfway up the screen.
		Input.mousePosition = new Vector3(Screen.width,Screen.height / 2,0);
		stage.SetActive(true);
		Frames(0.5f,0.25f);
		Equal(90,look.transform.eulerAngles.y,2);
		Equal(5,pan.transform.localRotation.eulerAngles.y,2);
		Equal(18,spin.transform.eulerAngles.y,2);
		Equal(340,window.transform.localRotation.eulerAngles.y,2);
		drag.SendMessage("OnDrag",new Vector2(10,0));
		Equal(355,drag.transform.localRotation.eulerAngles.y,2);
		Equal(UICamera.ClickNotification.None,UICamera.currentTouch.clickNotification);
		// Disabling WindowAutoYaw resets its yaw to 0.
		window.gameObject.SetActive(false);
		Equal(0,window.transform.localRotation.eulerAngles.y,2);
	}

	[Fact]
	public void J25_colours_follow_the_selection_and_the_slider_and_LOD_the_quality() {
		UIWidget widget = Add<SetColorOnSelection>(stage,"widget").gameObject.AddComponent<UIWidget>();
		UIPopupList.current = Add<UIPopupList>(stage,"popup");
		UIProgressBar bar = Add<UIProgressBar>(stage,"slider");
		bar.value = 0.75f;
		UISliderColors colors = bar.gameObject.AddComponent<UISliderColors>();
		colors.sprite = Add<UISprite>(stage,"sprite");
		colors.sprite.color = new Color(0,0,0,0.5f);
		stage.AddComponent<ShaderQuality>();
		QualitySettings.SetQualityLevel(2);
		stage.SetActive(true);
		// After "Red" and then "Purple" the colour stays red.
		foreach(string value in new string[] { "Red","Purple" }) {
			UIPopupList.current.value = value;
			widget.SendMessage("SetSpriteBySelection");
		}
		Equal(Color.red,widget.color);
		Frames(0.125f);
		// A slider value of 0.75 gives the colour halfway between yellow and green, and the sprite
		// keeps its 0.5 alpha.
		Color expected = Color.Lerp(Color.yellow,Color.green,0.5f);
		expected.a = 0.5f;
		Equal(expected,colors.sprite.color);
		// Quality level 2 must set the global shader maximum LOD to 300.
		Equal(300,Shader.globalMaximumLOD);
	}
}
