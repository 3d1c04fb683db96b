/*
 * Static helpers used across the scripts: layer numbers for masks, a mirrored scale, batch
 * activation that skips nulls, and a race-time formatter.
 */
using UnityEngine;
public class Tools : MonoBehaviour {
	/// <summary>
	/// Unity layer numbers from 8 up, so guaiwu is 11, caihong 12 and pengzhuang 15.
	/// </summary>
	public enum LayerName {
		ui = 8,
		playerZiDan,
		kuai,
		guaiwu,
		caihong,
		pengPengzhuang,
		player,
		pengzhuang,
	}
	/// <summary>
	/// Scale that mirrors spawned bullets and monsters horizontally.
	/// </summary>
	public static Vector3 Fan = new Vector3(-1,1,1);
	void Start () {
	}
	void Update () {
	}
	#region
	public static void setActiveNgui(GameObject[] o,bool v) {
		foreach(GameObject g in o) {
			if(g != null) {
				NGUITools.SetActive(g,v);
			}
		}
	}
	/// <summary>
	/// Formats seconds as minutes:seconds:hundredths, padding only the seconds. For example, 63.5
	/// gives 1:03:50 and 75.25 gives 1:15:25.
	/// </summary>
	public static string getTimeString(float t) {
		float seconds = t % 60;
		float wholeSeconds = Mathf.Floor(seconds);
		return (Mathf.Floor(t / 60f) + ":" + (wholeSeconds < 10 ? ("0" +wholeSeconds +"" ): wholeSeconds+"") + ":" +  Mathf.Floor((seconds - wholeSeconds) * 100));
	}
	public static void setActive(GameObject[] o,bool v) {
		foreach(GameObject g in o) {
			if(g != null) {
				g.SetActive(v);
			}
		}
	}
	#endregion
}
