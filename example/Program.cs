/*
 * Plays level 1 as a fixed script. It seeds a stored best, builds the Level, then alternates
 * button clicks with runs of 0.125-second frames. It prints the player's position, jump state,
 * pause state, end-screen labels and finally the level that loaded.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: plays level 1 through the stand-ins, doing the engine's and the scene's part (building
/// the objects, stepping frames, clicking buttons and sending the goal's message), and prints what the
/// scripts computed.
/// </summary>
public static class Program {
	static Level level;

	public static void Main() {
		// This is set before the Level exists, so any script that reads gk1 when it wakes finds
		// 30.
		PlayerPrefs.SetFloat("gk1",30f);
		level = new Level();
		// 2.5 s at the default 0.125 s step is 20 frames; the 1 s runs below are 8 frames and the
		// 0.25 s run is 2.
		Scene.Frames(2.5f);
		Show("level 1 started");
		Scene.Click(level.right);
		Scene.Frames(1);
		Show("after keyNextPress for 1 s");
		Scene.Click(level.release);
		Scene.Click(level.left);
		Scene.Frames(0.25f);
		Scene.Click(level.release);
		Show("after keyBackPress and keyRelease");
		Scene.Click(level.jump);
		Scene.Frames(0.125f);
		Animator anim = PlayerControl.current.GetComponent<Animator>();
		Console.WriteLine("keyB: jump " + (anim.GetBool("tiao1") ? "tiao1" : "none") + ", y speed " + PlayerControl.current.rigidbody2D.velocity.y.ToString("f2"));
		Scene.Click(level.stop);
		Scene.Frames(1);
		Console.WriteLine("stop: tool panel shown " + level.tool.activeSelf + ", timeScale " + Time.timeScale + ", time " + level.time.text + " stands still");
		Scene.Click(level.play);
		Scene.Frames(1);
		Console.WriteLine("play: tool panel shown " + level.tool.activeSelf + ", time " + level.time.text);
		// This targets the running clone's goal, not the template's; with no value, the
		// parameterless die is preferred.
		level.main.gameClone.transform.Find("goal").SendMessage("die");
		Console.WriteLine("die: end screen shown " + level.end.activeSelf + ", time " + level.endTime.text + ", best time " + level.endBest.text + ", title " + (level.newTitle.activeSelf ? "new record" : "no record"));
		Scene.Click(level.nextScene);
		Scene.Frames(0.125f);
		Console.WriteLine("nextScene: loading screen shown " + level.loading.activeSelf);
		Scene.Frames(3);
		Console.WriteLine("after 3 s the level that loads is " + Application.loadedLevel);
	}

	static void Show(string step) {
		Transform player = PlayerControl.current.transform;
		Console.WriteLine(step + ": player x " + player.position.x.ToString("f2") + ", facing " + (PlayerControl.current.facingRight ? "right" : "left") + ", time " + level.time.text);
	}
}
