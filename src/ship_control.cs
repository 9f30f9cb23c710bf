/*
 * Controls the player's ship for one level. Start reads the saved settings, rolls the weather,
 * sets the radar range and enables more enemy objects the higher the level. FixedUpdate turns the
 * ship. Update pushes the ship forward, colours the radar text, fires at clicked or tapped points
 * and loads gameOver once health reaches 0. Collisions with objects whose names start with Enemy
 * lower health and rescale the health bar.
 */
using UnityEngine;

public class ship_control : MonoBehaviour {
	public float shipSpeed=100f;
	private float playerDist;
	/// <summary>
	/// Health in percent, from 0 to 100: collisions clamp it at 0, and Update ends the level when
	/// it gets there.
	/// </summary>
	public int outhealth=100;
	private Color radaColor;
	public int sound;
	private int checkrange=40;
	private int music;
	public int level;
	public int lang;
	public int kill;
	public GameObject PrefabBulletShip;
	public GameObject GunPositionShip;
	public float enemyPosX;
	public float enemyPosY;
	private RaycastHit hit;
	private int k;
	// Use this for initialization
	void Start () {
		sound=PlayerPrefs.GetInt("sound");
		music=PlayerPrefs.GetInt("music");
		level=PlayerPrefs.GetInt("level");
		lang=PlayerPrefs.GetInt("lang");
		if (level<1){
			level=1;
			PlayerPrefs.SetInt("level",1);
		}
			// Random.Range with integers excludes the upper bound, so this yields 1, 2 or 3, and
			// rain appears in about one start out of three.
			int weather=Random.Range(1,4);
			if (weather==3){
				GameObject.Find("Rain").SetActive(true);
			}else{
				GameObject.Find("Rain").SetActive(false);
		}
		// Radar range grows by 2 per level, from 40 at level 1 up to 50 from level 6 on.
		if (level>=6){
			checkrange=50;
		}else
		if (level==5){
			checkrange=48;
		}else
		if (level==4){
			checkrange=46;
		}else
		if (level==3){
			checkrange=44;
		}else
		if (level==2){
			checkrange=42;
		}else
		checkrange=40;

		// Level 1 disables five enemy objects and each later level keeps one more active, until
		// level 6 and above disables none.
		if (level>=6){

		}else
		if (level>=5){
			GameObject.Find("Enemy9").SetActive(false);
		}else
		if (level>=4){
			GameObject.Find("Enemy9").SetActive(false);
			GameObject.Find("Enemys5").SetActive(false);
		}else
		if (level>=3){
			GameObject.Find("Enemy9").SetActive(false);
			GameObject.Find("Enemys5").SetActive(false);
			GameObject.Find("Enemy8").SetActive(false);
		}else
		if (level>=2){
			GameObject.Find("Enemy9").SetActive(false);
			GameObject.Find("Enemys5").SetActive(false);
			GameObject.Find("Enemy8").SetActive(false);
			GameObject.Find("Enemys4").SetActive(false);
		}else
		{
			GameObject.Find("Enemy9").SetActive(false);
			GameObject.Find("Enemys5").SetActive(false);
			GameObject.Find("Enemy8").SetActive(false);
			GameObject.Find("Enemys4").SetActive(false);
			GameObject.Find("Enemy7").SetActive(false);
		}

		if (music==0){
			GameObject.Find("MainCamera").GetComponent<AudioSource>().volume=0;
		}

		if (lang==2){
			GameObject.Find("Health").GetComponent<TextMesh>().text="100%";
			GameObject.Find("Level").GetComponent<TextMesh>().text="Level:"+level;
		}else{
			GameObject.Find("Health").GetComponent<TextMesh>().text = "100%";
			GameObject.Find("Level").GetComponent<TextMesh>().text = "Level:"+level;
		}
		GameObject.Find("health_bar").transform.localScale=new Vector3(3,1.6f,1);
	}

	void FixedUpdate() {

		if (Input.GetKey(KeyCode.LeftArrow)||Input.acceleration.x<-0.1){
			// Left is checked first, so it wins when both apply; the turn is 50 degrees per second
			// of input, and tilt counts once it passes 0.1 either way.
			transform.Rotate(Vector3.forward * Time.deltaTime * 50);
		}else
			
		if (Input.GetKey(KeyCode.RightArrow)||Input.acceleration.x>0.1){
			transform.Rotate(Vector3.forward * Time.deltaTime * -50);
		}

	}
	void OnCollisionEnter(Collision col){
		if (col.gameObject.name.StartsWith("Enemy")){
				
			// Damage is 3 per level, so 12 at level 4, and it applies only while station_status on
			// HD981's attack_count is non-zero.
			if (GameObject.Find("HD981").GetComponent<attack_count>().station_status!=0){
				outhealth=outhealth-level*3;
			}
			if (outhealth<0){
				outhealth=0;
			}
			if (sound==1){
				audio.Play();
			}
			if (lang==2){
			GameObject.Find("Health").GetComponent<TextMesh>().text =  System.Convert.ToString(outhealth)+"%";
			}else{
			GameObject.Find("Health").GetComponent<TextMesh>().text =  System.Convert.ToString(outhealth)+"%";
			}
		}
		// Runs on every collision, enemy or not; full health gives an x scale of 3, and 50 gives
		// 1.5.
		GameObject.Find("health_bar").transform.localScale=new Vector3(outhealth/100f*3,1.6f,1);
	}
	// Update is called once per frame
	void Update () {
		// Scaled by the fixed time step, not the frame's, so the speed is the same at any frame rate.
		rigidbody.velocity=transform.right*shipSpeed*Time.fixedDeltaTime;
		// Distance is measured from the world origin using the ship's x and z, on the sea. Within
		// checkrange the radar text turns red.
		playerDist=Mathf.Sqrt(Mathf.Pow(GameObject.Find("SHIP").transform.position.z,2)+Mathf.Pow(GameObject.Find("SHIP").transform.position.x,2));
		if (playerDist<=checkrange){
			GameObject.Find("Rada").GetComponent<TextMesh>().color=Color.red;
		}else{
			GameObject.Find("Rada").GetComponent<TextMesh>().color=Color.white;
		}
		// A mouse click takes precedence, and touch is checked only in frames without one. The
		// hit's x and z go into enemyPosX and enemyPosY before a bullet is spawned at the gun.
		if (Input.GetMouseButtonDown(0)){
			if(Physics.Raycast (Camera.main.ScreenPointToRay(Input.mousePosition),out hit))
			{
				
				enemyPosX=hit.point.x;
				enemyPosY=hit.point.z;
				
				Instantiate(PrefabBulletShip,GunPositionShip.transform.position,PrefabBulletShip.transform.rotation);
				
			}
			
		}else
		if (Input.touchCount>0){
			if (Input.GetTouch(0).phase == TouchPhase.Began) { 
				if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.GetTouch(0).position), out hit)) 
				{
					enemyPosX=hit.point.x;
					enemyPosY=hit.point.z;
					
					Instantiate(PrefabBulletShip,GunPositionShip.transform.position,PrefabBulletShip.transform.rotation);
				}
			}
		}
		if(outhealth<=0){
			Application.LoadLevel("gameOver");
		}

	}
}
