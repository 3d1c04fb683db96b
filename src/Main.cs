/*
 * Runs a round: it spawns a fresh clone of the hidden game object, points the on-screen controls
 * at its player and adds elapsed time to a static clock. Pause, resume, the end of a round and
 * scene changes are also handled here. Every scene change first drops the clone, stops the clock
 * and resets the time scale, then calls Loading.current. points picks the best-time key and the
 * Config.GK entry.
 */
using UnityEngine;

public class Main : MonoBehaviour {
	public int points=0;
	public int nextSceneIndex;
	public bool startResetTime=false;
	public static Main current;
	public UILabel time;
	/// <summary>
	/// Static, so the elapsed time carries across scene loads unless startResetTime clears it.
	/// </summary>
	private static float floatTime;
	private bool isRun=true;
	public GameObject uiTool;
	public GameObject uioEnd;
	public GameObject uiQuestion;
	public GameObject uihelp;
	public UILabel uioEndTime;
	public UILabel uioEndBackTime;
	public GameObject uioEndNewTitle;
	public GameObject uioEndOldTitle;
	public GameObject game;
	public GameObject gameClone;
	public GameObject[] uiControl;
	public GameObject tutorials;
	public UILabel uiLife;
	public bool isBoss;

	private AudioSource[] sounds;
	public int life
	{set{uiLife.text=value.ToString();}}

	void setControlTarget(GameObject o)
	{
		foreach(GameObject control in uiControl)
		{
			
			UIButtonMessage[] uiButtonMessage= control.GetComponents<UIButtonMessage>();
			foreach(UIButtonMessage ub in uiButtonMessage)
			{
				ub.target=o;
				
			}
		}
		
	}

	public void showTutorials(int i)
	{
		NGUITools.SetActive(tutorials.transform.FindChild(i.ToString()).gameObject,true);
	}
	// Use this for initialization
	void Start () {

		playAgain(null);
		// play pauses sounds[1] only when sounds[0] was silent, so it is paused here in every
		// case.
		sounds[1].Pause();


		// Stores this level's points as the level to return to.
		Loading.backGk=points;
		NGUITools.SetActive(uiLife.gameObject,!isBoss);
	}
	

	

	void OnApplicationPause () {
	}

	void Awake()
	{
		// Index 0 plays during play; index 1 plays on pause and at the end.
		sounds = gameObject.GetComponents<AudioSource>();
		
		Application.targetFrameRate = 30;

		current = this;
		game.SetActive(false);
		if(startResetTime)floatTime=0;

	}
	
	void FixedUpdate () {
		if(isRun)
		{
			// Runs in fixed steps, so setting timeScale to 0 halts the clock.
			floatTime+=Time.deltaTime;
			time.text=Tools.getTimeString(floatTime);
		}
	
	}
	public void nextScene()
	{
		delClone();
		isRun=false;
		Time.timeScale=1;
		
		sounds[0].Pause();
		
		
		Loading.current.load(nextSceneIndex);
		
	}
	public void nextScene(GameObject o)
	{
		nextScene();

	}

	void menu(GameObject o)
	{
		sounds[1].Pause();
		delClone();
		isRun=false;
		Time.timeScale=1;
		Loading.current.load(0);
	}

	public void playAgainGk(GameObject o)
	{
		sounds[1].Pause();
		isRun=false;
		delClone();

		Time.timeScale=1;
	
		// Reloads the scene listed at GK[points]; for example, points 2 loads scene 6.
		Loading.current.load(Config.GK[points]);



	}
	void delClone()
	{
		if(gameClone!=null)
		{
			Object.Destroy(gameClone);
			System.GC.Collect();

		}

	}

	public void playAgain(GameObject o)
	{
		delClone();
		if(startResetTime)floatTime=0;
		// Each play starts the bosses' shared life afresh.
		MonsterBoss.life=-1;
		gameClone  = GameObject.Instantiate(game,Vector3.zero,Quaternion.identity) as GameObject;
		// Controls send their button messages to the clone's child named player.
		setControlTarget(gameClone.transform.FindChild("player").gameObject);
		gameClone.SetActive(true);

		play(o);

	}
	public void end()
	{
		Time.timeScale=0;
		sounds[1].Play();
		sounds[0].Pause();
		// With no saved best, the 6039.99 default makes any shorter time a new best, and this
		// run's time is shown as the best.
		float oldTime= PlayerPrefs.GetFloat("gk"+points.ToString(),6039.99f);
		if(oldTime>floatTime)
		{

			PlayerPrefs.SetFloat("gk"+points.ToString(),floatTime);
			NGUITools.SetActive(uioEndNewTitle, true);
			NGUITools.SetActive(uioEndOldTitle, false);
		}
		else
		{
			NGUITools.SetActive(uioEndNewTitle, false);
			NGUITools.SetActive(uioEndOldTitle, true);

		}

		uioEndTime.text= Tools.getTimeString(floatTime);
		uioEndBackTime.text=Tools.getTimeString(oldTime==6039.99f?floatTime:oldTime);
		NGUITools.SetActive(uioEnd,true);

	}

	void stop(GameObject o)
	{

		sounds[1].Play();
		OnEnableSound.stopAll();
		sounds[0].Pause();

		NGUITools.SetActive(uiTool, true);
	
		Time.timeScale=0;
	}
	void play(GameObject o)
	{
		
		Time.timeScale=1;
		// Only when track 0 is not playing does it switch over from track 1.
		if(!sounds[0].isPlaying)
		{
			sounds[1].Pause();
			sounds[0].Play();
		}
		OnEnableSound.playAll();
		NGUITools.SetActive(uiTool, false);
	}
	public void resetTime()
	{
		floatTime=0;
	}
}
