/*
 * A pickup that jumps to a random spot and, when the ship touches it, adds 30 to that ship's
 * speed.
 */
using UnityEngine;

public class speed_up_control : MonoBehaviour {
	public ship_control sc;
	private int frames;
	private int sound=1;
	// Use this for initialization
	void Start () {
		transform.position=new Vector3(Random.Range(-30,30),0,Random.Range(-30,30));
		sc=GameObject.Find("SHIP").GetComponent<ship_control>();
		sound=PlayerPrefs.GetInt("sound");
	}
	
	// Update is called once per frame
	void Update () {
		frames=frames+1;
		// Moves every 720 frames, which is 12 seconds at 60 frames per second; integer Range gives
		// x and z from -30 to 29.
		if (frames%(6*120)==0){
			transform.position=new Vector3(Random.Range(-30,30),0,Random.Range(-30,30));
		}
	}
	void OnTriggerEnter(Collider col){
		if (col.name=="SHIP"){
			Destroy(gameObject);
			if (sound==1){
				GameObject.Find("heart_sound").audio.Play();
			}
			sc.shipSpeed=sc.shipSpeed+30;
		}
	}
}
