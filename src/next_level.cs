/*
 * Builds the end-of-level results panel from values saved in PlayerPrefs. Start reads the kill
 * count, level, score and health once. It then lights up to three star objects by kills, labels
 * the level, and hides one of two button pairs, chosen by the object the script sits on and the
 * saved language. It zeroes the saved health after copying it, so later reads of that key get 0.
 * OnGUI redraws the panel on every GUI event from the copied fields, in Vietnamese when the
 * language is 2 and in English otherwise.
 */
using UnityEngine;

public class next_level : MonoBehaviour {
	private int score;
	private int lang;
	private int fontSize=10;
	private GUIStyle style1=new GUIStyle();
	private GUIStyle style2;
	private int kill;
	private int level;
	private int health;
	private GUIText myText;
	// Use this for initialization
	void Start () {

		kill=PlayerPrefs.GetInt("kill");
		level=PlayerPrefs.GetInt("level");
		// Stars follow kills in steps of three: 9 or more shows all three, 7 shows two, 4 shows
		// one, and 0 to 2 leave the stars as they were.
		if (kill>=9){
			GameObject.Find("star1").renderer.enabled=true;
			GameObject.Find("star2").renderer.enabled=true;
			GameObject.Find("star3").renderer.enabled=true;
		}else
		if (kill>=6){
			GameObject.Find("star1").renderer.enabled=true;
			GameObject.Find("star2").renderer.enabled=true;
		}else
		if (kill>=3){
			GameObject.Find("star1").renderer.enabled=true;
		}

		score=PlayerPrefs.GetInt("score");
		level=PlayerPrefs.GetInt("level");
		health=PlayerPrefs.GetInt("health");
		PlayerPrefs.SetInt("health",0);

		GameObject.Find("nextLevel").GetComponent<GUIText>().text="LEVEL "+level;
		lang=PlayerPrefs.GetInt("lang");
		// Language 1 hides the buttons without a suffix and any other value hides the _en pair, so
		// one pair per language stays visible.
		if (this.name=="score_bground"){
			if (lang==1){
				GameObject.Find("button_back").SetActive(false);
				GameObject.Find("button_continue").SetActive(false);
			}else{
				GameObject.Find("button_back_en").SetActive(false);
				GameObject.Find("button_continue_en").SetActive(false);
			}
		}else
		if (this.name=="over_bground"){
			if (lang==1){
				GameObject.Find("button_back").SetActive(false);
				GameObject.Find("button_restart").SetActive(false);

			}else{
				GameObject.Find("button_back_en").SetActive(false);
				GameObject.Find("button_restart_en").SetActive(false);
			}



		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnGUI(){

		// Integer division comes first: at 800 pixels wide, 800/120 is 6, times 3 gives 18, so the
		// font grows in steps of 3 per 120 pixels of width.
		fontSize=Mathf.Abs(Screen.width/120*3);
		style2=new GUIStyle(GUI.skin.box);
		style2.fontSize=fontSize+2;
		if (lang==2){
			GUI.Box(new Rect(Screen.width*3/10,Screen.height*1/5,Screen.width*2/5,Screen.height*3/5),"KẾT QUẢ",style2);
			
			style1.fontSize=fontSize;
			
			// Each row sits at a fraction of the screen height less one twentieth, with labels
			// from 7/20 and values from 12/20 of the width, so the layout scales with the window.
			GUI.Label(new Rect(Screen.width*7/20,Screen.height*7/20-Screen.height*1/20,Screen.width/5,Screen.height*1/20),"Tiêu diệt: ",style1);
			GUI.Label(new Rect(Screen.width*12/20,Screen.height*7/20-Screen.height*1/20,Screen.width/10,Screen.height*1/20),""+kill,style1);

			GUI.Label(new Rect(Screen.width*7/20,Screen.height*17/40-Screen.height*1/20,Screen.width/5,Screen.height*1/20),"Máu còn lại: ",style1);
			GUI.Label(new Rect(Screen.width*12/20,Screen.height*17/40-Screen.height*1/20,Screen.width/10,Screen.height*1/20),""+health+"%",style1);

			GUI.Label(new Rect(Screen.width*7/20,Screen.height*10/20-Screen.height*1/20,Screen.width/5,Screen.height*1/20),"Tổng điểm: ",style1);
			GUI.Label(new Rect(Screen.width*12/20,Screen.height*10/20-Screen.height*1/20,Screen.width/10,Screen.height*1/20),""+score,style1);


			GUI.Label(new Rect(Screen.width*9/20,Screen.height*13/20-Screen.height*1/20,Screen.width/5,Screen.height*1/20),"Sẵn sàng",style1);
		
		}else{
			GUI.Box(new Rect(Screen.width*3/10,Screen.height*1/5,Screen.width*2/5,Screen.height*3/5),"RESULT",style2);
			
			style1.fontSize=fontSize;
			
			GUI.Label(new Rect(Screen.width*7/20,Screen.height*7/20-Screen.height*1/20,Screen.width/5,Screen.height*1/20),"Killed: ",style1);
			GUI.Label(new Rect(Screen.width*12/20,Screen.height*7/20-Screen.height*1/20,Screen.width/10,Screen.height*1/20),""+kill,style1);
			
			GUI.Label(new Rect(Screen.width*7/20,Screen.height*17/40-Screen.height*1/20,Screen.width/5,Screen.height*1/20),"Health remained: ",style1);
			GUI.Label(new Rect(Screen.width*12/20,Screen.height*17/40-Screen.height*1/20,Screen.width/10,Screen.height*1/20),""+health+"%",style1);
			
			GUI.Label(new Rect(Screen.width*7/20,Screen.height*10/20-Screen.height*1/20,Screen.width/5,Screen.height*1/20),"Total score: ",style1);
			GUI.Label(new Rect(Screen.width*12/20,Screen.height*10/20-Screen.height*1/20,Screen.width/10,Screen.height*1/20),""+score,style1);
						

			GUI.Label(new Rect(Screen.width*9/20,Screen.height*13/20-Screen.height*1/20,Screen.width/5,Screen.height*1/20),"Ready to",style1);
		}
	}
}
