/*
 * Shows a loading screen and switches level. load destroys the listed objects, unloads unused
 * assets, activates the screen and loads the chosen scene three seconds later. backGk keeps a
 * level index in PlayerPrefs.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
public static Loading current;
public const int IdTutorials=19;

public GameObject[] destroyObject;
	private int loadScene;
private SpriteRenderer sprite;
	public static int backGk {
		set{
			// Zero and the tutorials id are never stored, so the last stored index is kept in
			// their place.
			if(value!=0 && value!=IdTutorials )PlayerPrefs.SetInt("backGk", value);
		}
		get{
			return PlayerPrefs.GetInt("backGk");
		}

	}


	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	void Awake () {
		current = this;


		gameObject.SetActive(false);

	}
	public void load (int i) {
		loadScene = i;

		foreach(GameObject o in destroyObject)
		{
			NGUITools.Destroy(o);
		}

		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		gameObject.SetActive(true);
		Invoke("startLoad",3f);
	}

	void startLoad(){
		Debug.Log("go:"+loadScene);

		Application.LoadLevel(loadScene);
	}
}
