/*
 * Sets the static life count from the chosen car at start, and ends the run once
 * PlayercarRun.golds drops below zero. Start maps the selected car's name car1 to car5 onto 2, 4,
 * 6, 8 or 10 lives; any other name leaves lifes unchanged. Ending stops the race and disables the
 * play camera. It loads scene 4 additively if the car's mesh collider is still enabled. Unless
 * Isyidongjifei is set, it shows ads on Android and adds this run's distance to the saved running
 * total.
 */
using UnityEngine;

public class carshuxing : MonoBehaviour {
	public static int  lifes;
     private globalvalue glv;
	public AndroidJavaClass admobclass;
	public GameObject playercar;
	public GameObject playcamera;
	private bool  isover;
	// Use this for initialization
	void Start () {
		isover = false;
		playcamera = GameObject.FindWithTag("playcamera");
		playercar = GameObject.FindWithTag("players");
		glv = GameObject.Find("globalData(Clone)").GetComponent<globalvalue>();
		if(glv.Selectcarend.name == "car1"){
			  lifes = 2;
		}
		if(glv.Selectcarend.name == "car2"){
			  lifes = 4;
		}
		if(glv.Selectcarend.name == "car3"){
			  lifes = 6;
		}
		if(glv.Selectcarend.name == "car4"){
			  lifes = 8;
		}
		if(glv.Selectcarend.name == "car5"){
			  lifes = 10;
		}
	}
	 
	
	// Update is called once per frame
	void Update () {
	changesence();
	}
	
	private void changesence(){
		if(PlayercarRun.golds <0 && !isover)
		{
			PlayercarRun.istart = false;
			playcamera.GetComponentInChildren<Camera>().enabled = false;
			if(playercar.GetComponentInChildren<MeshCollider>().enabled)
			{
				Application.LoadLevelAdditive(4);
			}
		
			if(!globalvalue.Isyidongjifei){
		
					if(Application.platform == RuntimePlatform.Android){
                 admobclass = new AndroidJavaClass("com.th.speedracing.StreetRacing.MainActivity");
				 admobclass.CallStatic("setupAds");
					}
				GameObject.Find("globalData(Clone)").GetComponent<globalvalue>().leijidistance = GameObject.Find("globalData(Clone)").GetComponent<globalvalue>().leijidistance + UIvalue.distancevalue;
                PlayerPrefs.SetFloat("leijijuli",GameObject.Find("globalData(Clone)").GetComponent<globalvalue>().leijidistance);
			}
			// isover stops later frames from loading the scene again and from adding the distance
			// twice.
			isover = true;
		}
	}
}
