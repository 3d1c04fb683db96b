/*
 * Tutorial book pager. next and back step idx through the page animators and show the back, next
 * and start buttons to match, with 10 as the last page. Start hides the life display and controls
 * and disables Main's game clone after 0.2 s. startGame undoes all of that and hides the book.
 */
using UnityEngine;

public class Page : MonoBehaviour {
	public int idx;
	public Animator[] book;
	public GameObject backObject;
	public GameObject nextObject;
	public GameObject startObject;
	public GameObject controlObject;
	public GameObject lifeObject;
	void Start () {
		testDisplay();
		NGUITools.SetActive(lifeObject,false);
		Invoke("dd",0.2f);
		NGUITools.SetActive(controlObject,false);
	}
	void dd() {
		Main.current.gameClone.SetActive(false);
	}
	void Update () {
	
	}
	#region
	void next(GameObject o) {
		book[idx].Play("NEXT");
		// The next page is shown before idx increments, so book needs an entry at idx+1;
		// testDisplay hides next at 10.
		NGUITools.SetActive(book[idx+1].gameObject,true);
		idx ++;
		testDisplay();
	}
	void back(GameObject o) {
		idx --;
		NGUITools.SetActive(book[idx].gameObject,true);
		book[idx].Play("back");
		testDisplay();
	}
	void testDisplay() {
		NGUITools.SetActive(backObject,idx > 0);
		NGUITools.SetActive(nextObject,idx != 10);
		NGUITools.SetActive(startObject,idx == 10);
	}
	void startGame(GameObject o) {
		NGUITools.SetActive(lifeObject,true);
		book[0].transform.parent.gameObject.SetActive(false);
		Main.current.gameClone.SetActive(true);
		NGUITools.SetActive(gameObject,false);
		NGUITools.SetActive(controlObject,true);
	}
	#endregion
}
