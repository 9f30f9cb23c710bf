/*
 * Runs the options screen. Start loads the saved id, name, phone, music, sound and language into
 * fields, and OnGUI draws editable controls for them, in Vietnamese when the language is 2 and in
 * English otherwise. A click on button_ok sends id, name and phone to the server and waits in a
 * coroutine. A reply of exactly "name exist" shows a notice and saves nothing; any other reply
 * stores the edited values and loads MainMenu.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

public class option_menu : MonoBehaviour {
	private string name0=string.Empty;
	private string id;
	private string phone = string.Empty;
	private bool music=true;
	private bool sound=true;
	private bool lang_en;
	private bool lang_vn;
	/// <summary>
	/// Saved form of the music and sound switches: 1 means on, and Start reads any other value as
	/// off.
	/// </summary>
	private int music1=1;
	private int sound1=1;
	/// <summary>
	/// Saved language code: Start treats 1 as English and anything else as Vietnamese, while OnGUI
	/// shows Vietnamese text only for 2.
	/// </summary>
	private int lang1;
	private int fontSize=10;
	private GUIStyle style1=new GUIStyle();
	private GUIStyle style2;
	private GUIStyle style3;
	// The game server, set by the scene.
	public string server="http://203.0.113.10:8002";
	// Use this for initialization
	void Start () {
		id=PlayerPrefs.GetString("id");
		name0=PlayerPrefs.GetString("name");
		phone=PlayerPrefs.GetString("phone");
		music1=PlayerPrefs.GetInt("music");
		sound1=PlayerPrefs.GetInt("sound");
		lang1=PlayerPrefs.GetInt("lang");
		if (music1==1){
			music=true;
		}else{
			music=false;
		}
		if (sound1==1){
			sound=true;
		}else{
			sound=false;
		}
		if (lang1==1){
			lang_en=true;
			lang_vn=false;
		}else{
			lang_en=false;
			lang_vn=true;
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI(){
		fontSize=Mathf.Abs(Screen.width/120*3);
		style2=new GUIStyle(GUI.skin.textField);
		style3=new GUIStyle(GUI.skin.box);
		if (lang1==2){

			style3.fontSize=fontSize+2;
			GUI.Box(new Rect(Screen.width*3/10,Screen.height*1/5,Screen.width*2/5,Screen.height*3/5),"Cài đặt",style3);

			style1.fontSize=fontSize;
			style2.fontSize=fontSize-2;
			style1.alignment=TextAnchor.MiddleLeft;
			GUI.Label(new Rect(Screen.width*7/20,Screen.height*6/20,Screen.width/10,Screen.height*1/20),"Người chơi",style1);
			// The filter runs after every edit, so any character outside ASCII letters and digits
			// disappears as soon as it is typed or pasted; the phone field keeps digits only.
			name0=GUI.TextField(new Rect(Screen.width*7/20,Screen.height*7/20,Screen.width*3/10,fontSize+6),name0,style2);
			name0=Regex.Replace(name0,@"[^a-zA-Z0-9]",string.Empty);
			GUI.Label(new Rect(Screen.width*7/20,Screen.height*8/20,Screen.width/10,Screen.height*1/20),"Điện thoại",style1);
			phone=GUI.TextField(new Rect(Screen.width*7/20,Screen.height*9/20,Screen.width*3/10,fontSize+6),phone,style2);
			phone=Regex.Replace(phone,@"[^0-9]",string.Empty);
			GUI.Label(new Rect(Screen.width*7/20,Screen.height*11/20,Screen.width/10,Screen.height*1/20),"Nhạc nền",style1);
			music=GUI.Toggle(new Rect(Screen.width*12/20,Screen.height*11/20,30,30),music,string.Empty);
			GUI.Label(new Rect(Screen.width*7/20,Screen.height*12/20,Screen.width/10,Screen.height*1/20),"Âm thanh",style1);
			sound=GUI.Toggle(new Rect(Screen.width*12/20,Screen.height*12/20,30,30),sound,string.Empty);
			GUI.Label(new Rect(Screen.width*7/20,Screen.height*13/20,Screen.width/10,Screen.height*1/20),"English",style1);
			// The two language toggles act as a radio pair, since each toggle's result forces the
			// other to its opposite, so after every pass exactly one is true. Example: with
			// Vietnamese on, clicking English sets lang_en true and lang_vn false, and the
			// Vietnamese toggle then draws unchecked.
			lang_en=GUI.Toggle(new Rect(Screen.width*12/20,Screen.height*13/20,30,30),lang_en,string.Empty);
			if (!lang_en) lang_vn=true; else lang_vn=false;
			GUI.Label(new Rect(Screen.width*7/20,Screen.height*14/20,Screen.width/10,Screen.height*1/20),"Tiếng Việt",style1);
			lang_vn=GUI.Toggle(new Rect(Screen.width*12/20,Screen.height*14/20,30,30),lang_vn,string.Empty);
			if (lang_vn) lang_en=false; else lang_en=true;

		}else{

			style3.fontSize=fontSize+2;
			GUI.Box(new Rect(Screen.width*3/10,Screen.height*1/5,Screen.width*2/5,Screen.height*3/5),"Option",style3);

			style1.fontSize=fontSize;
			style2.fontSize=fontSize-2;
			style1.alignment=TextAnchor.MiddleLeft;
			GUI.Label(new Rect(Screen.width*7/20,Screen.height*6/20,Screen.width/10,Screen.height*1/20),"Player name",style1);

			name0=GUI.TextField(new Rect(Screen.width*7/20,Screen.height*7/20,Screen.width*3/10,fontSize+6),name0,style2);
			name0=Regex.Replace(name0,@"[^a-zA-Z0-9]",string.Empty);
			GUI.Label(new Rect(Screen.width*7/20,Screen.height*8/20,Screen.width/10,Screen.height*1/20),"Mobile number",style1);
			phone=GUI.TextField(new Rect(Screen.width*7/20,Screen.height*9/20,Screen.width*3/10,fontSize+6),phone,style2);
			phone=Regex.Replace(phone,@"[^0-9]",string.Empty);
			

			GUI.Label(new Rect(Screen.width*7/20,Screen.height*11/20,Screen.width/10,Screen.height*1/20),"Music",style1);
			music=GUI.Toggle(new Rect(Screen.width*12/20,Screen.height*11/20,30,30),music,string.Empty);
			GUI.Label(new Rect(Screen.width*7/20,Screen.height*12/20,Screen.width/10,Screen.height*1/20),"Sound",style1);
			sound=GUI.Toggle(new Rect(Screen.width*12/20,Screen.height*12/20,30,30),sound,string.Empty);
			GUI.Label(new Rect(Screen.width*7/20,Screen.height*13/20,Screen.width/10,Screen.height*1/20),"English",style1);
			lang_en=GUI.Toggle(new Rect(Screen.width*12/20,Screen.height*13/20,30,30),lang_en,string.Empty);
			if (!lang_en) lang_vn=true; else lang_vn=false;
			GUI.Label(new Rect(Screen.width*7/20,Screen.height*14/20,Screen.width/10,Screen.height*1/20),"Tiếng Việt",style1);
			lang_vn=GUI.Toggle(new Rect(Screen.width*12/20,Screen.height*14/20,30,30),lang_vn,string.Empty);
			if (lang_vn) lang_en=false; else lang_en=true;
		}
	}
	public string getName(){
		return name0;
	}

	public string getPhone(){
		return phone;
	}

	public bool getMusic(){
		return music;
	}

	public bool getSound(){
		return sound;
	}

	
	/// <summary>
	/// Only a click on the object named button_ok contacts the server; on any other object the
	/// click is ignored.
	/// </summary>
	void OnMouseDown(){
		if(gameObject.name=="button_ok"){
			string url = server+"/hd981/wsdl.php?id="+id+"&nm="+name0+"&ph="+phone;
			WWW request = new WWW(url);
			StartCoroutine(WaitForRequest(request));

		}
	}
	
	IEnumerator WaitForRequest(WWW www)
	{
		yield return www;

		if (music){
			music1=1;
		}else{
			music1=0;
		}
		if (sound){
			sound1=1;
		}else{
			sound1=0;
		}

		// The comparison is exact: only the reply "name exist" blocks saving, and an empty or any
		// other reply counts as success.
		if (www.text=="name exist"){
			if (lang1==2){
				GameObject.Find("option_notice").GetComponent<GUIText>().text="Lỗi: Tên người chơi đã tồn tại!";
			}else{
				GameObject.Find("option_notice").GetComponent<GUIText>().text="Error: Player name already exist!";
			}

		}else{
			// The language code is rewritten only on success, so a rejected name keeps the screen
			// and its notice in the language it was opened with.
			if (lang_en){
				lang1=1;
			}else{
				lang1=2;
			}
			PlayerPrefs.SetString("name",name0);
			PlayerPrefs.SetString("phone",phone);
			PlayerPrefs.SetInt("music",music1);
			PlayerPrefs.SetInt("sound",sound1);
			PlayerPrefs.SetInt("lang",lang1);
			Application.LoadLevel("MainMenu");
		}
	}
}
