/*
 * Draws a high score table and the player's own score over the current screen. Start reads the
 * saved id, name and score from PlayerPrefs and sends a "top5" request with the id to the server.
 * A coroutine waits for the reply and splits it into five name and score pairs. OnGUI draws those
 * pairs every frame, so rows stay blank until the reply arrives. Start also uses the game object's
 * name and the language to hide one of each pair of buttons.
 */
using UnityEngine;
using System.Collections;

public class highscore_control : MonoBehaviour {

	public ship_control sc;
	public button_menu bt;
	// The game server, set by the scene.
	public string server="http://203.0.113.10:8002";

	private GUIStyle style2;
	private GUIStyle style1 = new GUIStyle();
	private int fontSize = 10;

	/// <summary>
	/// Player data saved in PlayerPrefs; the name falls back to "Your score" when it is empty.
	/// </summary>
	private string id, name0;
	private int score;
	private int lang;

	private string temp;
	/// <summary>
	/// Filled only by WaitForRequest after a reply without an error. Until then they are null, so a
	/// row such as "1 "+name1 draws as just "1 ".
	/// </summary>
	private string name1, score1, name2, score2, name3, score3, name4, score4, name5, score5;

	void Start () {

		id = PlayerPrefs.GetString("id");
		name0 = PlayerPrefs.GetString("name");
		score =  PlayerPrefs.GetInt("score");

		if(name0==null || name0==string.Empty){
			name0 = "Your score";
		}

		// The id is appended as it was read from PlayerPrefs, with no escaping.
		string url = server+"/hd981/wsdl.php?id="+id+"&cmd=top5";
		WWW w = new WWW (url);
		// The request runs as a coroutine, so Start returns at once and the table fills in on a
		// later frame.
		StartCoroutine(WaitForRequest(w));

		lang = PlayerPrefs.GetInt("lang");

		// The same script serves two backgrounds, named "score_bground" and "over_bground". On the
		// first, language 1 hides "button_back" and "button_continue", and any other value hides
		// their "_en" versions. The second does the same with "restart" in place of "continue".
		if(this.name=="score_bground"){
			if(lang==1){
				GameObject.Find("button_back").SetActive(false);
				GameObject.Find("button_continue").SetActive(false);
			}
			else{
				GameObject.Find("button_back_en").SetActive(false);
				GameObject.Find("button_continue_en").SetActive(false);
				}
		}
		if(this.name=="over_bground"){
			if(lang==1){
				GameObject.Find("button_back").SetActive(false);
				GameObject.Find("button_restart").SetActive(false);
			}
			else{
				GameObject.Find("button_back_en").SetActive(false);
				GameObject.Find("button_restart_en").SetActive(false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Each of the first five lines of the reply is read as fields ending in ';': the first field
	/// is skipped, the second is the name and the third is the score. For example, the line
	/// "7;AAA;120;" gives name "AAA" and score "120".
	/// </summary>
	IEnumerator WaitForRequest(WWW www){
		yield return www;
		
		// check for errors
		if (www.error == null)
		{
			
			temp = www.text;
			temp = temp.Substring (0, temp.IndexOf ("\n"));
			temp = temp.Substring (temp.IndexOf (";") + 1);
			name1 = temp.Substring (0, temp.IndexOf (";"));
			temp = temp.Substring (temp.IndexOf (";") + 1);
			score1 = temp.Substring (0, temp.IndexOf (";"));
			// Later lines are reached by restarting from the full text and dropping one more
			// leading line each time; field parsing stops at the next ';', so the rest of the text
			// does no harm.
			temp = www.text;
			temp = temp.Substring (temp.IndexOf ("\n") + 1);
			temp = temp.Substring (temp.IndexOf (";") + 1);
			name2 = temp.Substring (0, temp.IndexOf (";"));
			temp = temp.Substring (temp.IndexOf (";") + 1);
			score2 = temp.Substring (0, temp.IndexOf (";"));
			temp = www.text;
			temp = temp.Substring (temp.IndexOf ("\n") + 1);
			temp = temp.Substring (temp.IndexOf ("\n") + 1);
			temp = temp.Substring (temp.IndexOf (";") + 1);
			name3 = temp.Substring (0, temp.IndexOf (";"));
			temp = temp.Substring (temp.IndexOf (";") + 1);
			score3 = temp.Substring (0, temp.IndexOf (";"));
			temp = www.text;
			temp = temp.Substring (temp.IndexOf ("\n") + 1);
			temp = temp.Substring (temp.IndexOf ("\n") + 1);
			temp = temp.Substring (temp.IndexOf ("\n") + 1);
			temp = temp.Substring (temp.IndexOf (";") + 1);
			name4 = temp.Substring (0, temp.IndexOf (";"));
			temp = temp.Substring (temp.IndexOf (";") + 1);
			score4 = temp.Substring (0, temp.IndexOf (";"));
			// If a newline is missing, IndexOf gives -1 and Substring(0) keeps the text unchanged,
			// so a reply with fewer lines repeats an earlier line instead of failing here.
			temp = www.text;
			temp = temp.Substring (temp.IndexOf ("\n") + 1);
			temp = temp.Substring (temp.IndexOf ("\n") + 1);
			temp = temp.Substring (temp.IndexOf ("\n") + 1);
			temp = temp.Substring (temp.IndexOf ("\n") + 1);
			temp = temp.Substring (temp.IndexOf (";") + 1);
			name5 = temp.Substring (0, temp.IndexOf (";"));
			temp = temp.Substring (temp.IndexOf (";") + 1);
			score5 = temp.Substring (0, temp.IndexOf (";"));

		}
	}

	void OnGUI () {
		
		// Integer division makes the size a multiple of 3; for example, a width of 1280 gives 30.
		fontSize = Mathf.Abs(Screen.width / 120*3);
		
		// GUI.skin is only usable inside OnGUI, so the style is copied from the box skin here on
		// every call.
		style2 = new GUIStyle(GUI.skin.box);
		style2.fontSize = fontSize+2;
		if(lang==2){
			GUI.Box(new Rect (Screen.width*3 / 10, Screen.height*1 / 5, Screen.width*2 / 5, Screen.height * 3 / 5), "Điểm cao nhất", style2);
		}else{
			GUI.Box(new Rect (Screen.width*3 / 10, Screen.height*1 / 5, Screen.width*2 / 5, Screen.height * 3 / 5), "High score", style2);
		}
		
		style1.fontSize = fontSize;
		// Rows are 3/40 of the screen height apart, each shifted up by 1/20. For example, on an
		// 800-high screen rows 1 and 2 start at 240 and 300. Names start at 7/20 of the width and
		// scores at 12/20.
		GUI.Label(new Rect(Screen.width*7/20, Screen.height*7/20-Screen.height*1/20, Screen.width/5, Screen.height*1/20), "1 "+name1, style1);
		GUI.Label(new Rect(Screen.width*12/20, Screen.height*7/20-Screen.height*1/20, Screen.width/10, Screen.height*1/20), score1, style1);
		
		GUI.Label(new Rect(Screen.width*7/20, Screen.height*17/40-Screen.height*1/20, Screen.width/5, Screen.height*1/20), "2 "+name2, style1);
		GUI.Label(new Rect(Screen.width*12/20, Screen.height*17/40-Screen.height*1/20, Screen.width/10, Screen.height*1/20), score2, style1);
		
		GUI.Label(new Rect(Screen.width*7/20, Screen.height*10/20-Screen.height*1/20, Screen.width/5, Screen.height*1/20), "3 "+name3, style1);
		GUI.Label(new Rect(Screen.width*12/20, Screen.height*10/20-Screen.height*1/20, Screen.width/10, Screen.height*1/20), score3, style1);
		
		GUI.Label(new Rect(Screen.width*7/20, Screen.height*23/40-Screen.height*1/20, Screen.width/5, Screen.height*1/20), "4 "+name4, style1);
		GUI.Label(new Rect(Screen.width*12/20, Screen.height*23/40-Screen.height*1/20, Screen.width/10, Screen.height*1/20), score4, style1);
		
		GUI.Label(new Rect(Screen.width*7/20, Screen.height*13/20-Screen.height*1/20, Screen.width/5, Screen.height*1/20), "5 "+name5, style1);
		GUI.Label(new Rect(Screen.width*12/20, Screen.height*13/20-Screen.height*1/20, Screen.width/10, Screen.height*1/20), score5, style1);
		
		// The last row is marked "*" and shows the local player's saved name and score rather than
		// a server entry.
		GUI.Label(new Rect(Screen.width*7/20, Screen.height*29/40-Screen.height*1/20, Screen.width/5, Screen.height*1/20), "* "+name0, style1);
		GUI.Label(new Rect(Screen.width*12/20, Screen.height*29/40-Screen.height*1/20, Screen.width/10, Screen.height*1/20), System.Convert.ToString(score), style1);
	}
}
