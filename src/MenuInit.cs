/*
 * Chooses what the menu shows on open: the first Awake in a run shows the logo and, after six
 * seconds, its skip button; later loads go straight to level select. goTutorials sends the first
 * press ever to the tutorial scene and otherwise opens level select.
 */
using UnityEngine;

public class MenuInit : MonoBehaviour {
	public GameObject logo;
	public GameObject logoJump;
	public GameObject select;
	/// <summary>
	/// Static, so it keeps its value across scene reloads in one run, and only the first Awake
	/// shows the logo.
	/// </summary>
	public static bool jumpLogo = false;
	//初始化
	void Awake() {
		if(!jumpLogo) {
			jumpLogo = true;
			NGUITools.SetActive(select,false);
			NGUITools.SetActive(logo,true);
			NGUITools.SetActive(logoJump,false);
			Invoke("showJunp",6f);
		}else {
			NGUITools.SetActive(select,true);
			NGUITools.SetActive(logo,false);
			NGUITools.SetActive(logoJump,false);
		}
	}
	void showJunp() {
		NGUITools.SetActive(logoJump,true);
	}
	void Update () {
	
	}
	#region
	void goTutorials(GameObject o) {
		int init = PlayerPrefs.GetInt("init");
		// PlayerPrefs returns 0 for a missing key, so the first press ever loads the tutorial and
		// marks it done.
		if(init == 0) {
			PlayerPrefs.SetInt("init",1);
			Loading.current.load(Loading.IdTutorials);
		}else {
			NGUITools.SetActive(select,true);
			logo.SetActive(false);
			NGUITools.SetActive(logoJump,false);
		}
	}
	void backLogo(GameObject o) {
		Loading.current.load(Loading.IdTutorials);
	}
	#endregion
}
