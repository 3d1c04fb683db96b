/*
 * Level button on the select screen. The object's name must parse as an integer, which becomes the
 * level index. The button lights up if it is the level last returned from. A level unlocks only
 * when the previous level has a saved time under the key "gk" plus index. The button shows this
 * level's best time and loads Config.GK at that index when pressed. Level 1 is always open and
 * gets its click routing from an added UIButtonMessage.
 */
using UnityEngine;
public class OpenGame : MonoBehaviour {
	int sceneIndex;
	UILabel time;
	GameObject yesObject;
	GameObject noObject;
	GameObject timeObject;
	GameObject lightObject;
	void Start () {
	}
	void Awake() {
		sceneIndex = int.Parse(this.name);
		lightObject = transform.Find("light").gameObject;
		NGUITools.SetActive(lightObject,Loading.backGk == sceneIndex);
		yesObject = transform.FindChild("use").gameObject;
		timeObject = transform.FindChild("GameObject").gameObject;
		Transform t = timeObject.transform.FindChild("time");
		if(t != null) {
			time = t.GetComponent<UILabel>();
		}
		if(sceneIndex == 1) {
			addMessage();
			testShowTime();
		}else {
			noObject = transform.FindChild("Texture").gameObject;
			float total = PlayerPrefs.GetFloat("gk" + (sceneIndex - 1));
			// GetFloat returns 0 for a missing key, so a 0 means the previous level has no time;
			// this button stays locked with its collider off.
			if(total == 0) {
				gameObject.collider.enabled = false;
				NGUITools.SetActive(noObject,true);
				NGUITools.SetActive(yesObject,false);
				NGUITools.SetActive(timeObject,false);
			}else {
				gameObject.collider.enabled = true;
				NGUITools.SetActive(noObject,false);
				NGUITools.SetActive(yesObject,true);
				testShowTime();
			}
		}
	}
	void testShowTime() {
		float total = PlayerPrefs.GetFloat("gk" + sceneIndex);
		if(total == 0) {
			NGUITools.SetActive(timeObject,false);
		}else {
			NGUITools.SetActive(timeObject,true);
			if(time != null) {
				time.text = Tools.getTimeString(total);
			}
		}
	}
	void addMessage() {
		UIButtonMessage ub = gameObject.AddComponent<UIButtonMessage>();
		ub.target = gameObject;
		ub.functionName = "open";
	}
	void Update () {
	
	}
	#region

	void open(GameObject o) {
		Loading.current.load(Config.GK[sceneIndex]);
	}

	#endregion
}
