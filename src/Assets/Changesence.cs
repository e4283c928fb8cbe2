/*
 * Routes button presses to scene loads, pause and help views, exit dialogs and Android ad calls,
 * chosen by each button's sencein value. Update keeps Time.timeScale in step with the pause panel.
 * On Android without Isyidongjifei, it also polls a static Java flag that gates quitting. The
 * chosen car and the loading mode reach the next scene through the persistent globalData object
 * and static globalvalue fields.
 */
using UnityEngine;
using System.Collections;

public class Changesence : MonoBehaviour {
	public static bool sss=false;

	public enum senceIn{
		main,
		help,
		about,
		exitUI,
		appquitenter,
		appquitquxiao,
		carseclectsfanhui,
		carseclectsNext,
		stopfanhuimain,
		stopshow,
		fanhuiyouxi,
		restart,
		Unlock,
		gammingAPPquit,
		chengjiu,
		playinghelp,
		playingcense,
		moregames,
	}
	public senceIn sencein=senceIn.carseclectsfanhui;
	public GameObject stopUI;
	private globalvalue glv;
	public bool ISclick;
	public GameObject[] UIarr;
	public Transform[] UIbothpoint;
    public AndroidJavaClass admobclass;
    public float mobtimequit;
	public GameObject[] effect;
	public GameObject pausehelpCamera;
	public GameObject playingCamera;
	 private bool isexit;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// This runs every frame, so while stopUI is assigned, any other timeScale change lasts
		// only until the next frame.
		if(stopUI!=null){
			if(stopUI.activeSelf){
				Time.timeScale=0;
			}else{
				Time.timeScale=1;
			}
		}

        if (!globalvalue.Isyidongjifei)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                // The Java class is created anew each frame. isexit holds the last isshow read and
                // stays false off Android.
                admobclass = new AndroidJavaClass("com.th.speedracing.StreetRacing.MainActivity");

                isexit = admobclass.GetStatic<bool>("isshow");
            }
        }
	}

	IEnumerator OnClick(){
		switch (sencein) {
		case senceIn.stopfanhuimain:
			Application.LoadLevel(0);
			break;
		case senceIn.carseclectsNext:
			// Time is unpaused first because WaitForSeconds uses scaled time and would never
			// finish at timeScale 0.
			Time.timeScale=1;
			if(effect.Length>0){
			Instantiate(effect[0]);
			yield return new WaitForSeconds(1.5f);
			}
			Application.LoadLevel(5);
			// Hands the car chosen in the selection scene to the persistent data object and mutes
			// its audio. Asyloading 2 marks this route, against 1 from the main button.
			GameObject.Find("globalData(Clone)" ).GetComponent<globalvalue>().Selectcarend=rayhitselect.selectedcar;
			GameObject.Find("globalData(Clone)" ).GetComponent<AudioSource>().volume=0;
			globalvalue.Asyloading=2;
			break;
		case senceIn.exitUI:
                if (Application.platform == RuntimePlatform.Android)
                {
                    admobclass = new AndroidJavaClass("com.th.speedracing.StreetRacing.MainActivity");
                    admobclass.CallStatic("setupAdsover");
                }
			GameObject exitdialog = GameObject.Find("exit(Clone)");
			// The clone-name check stops a second dialog from stacking. It matches only when
			// UIarr[0] is a prefab named exit.
			if(exitdialog==null){
				GameObject ui=(GameObject)Instantiate(UIarr[0]);
				ui.transform.parent=GameObject.Find("UI Root (3D)/Panel1").transform;
				ui.transform.position=UIbothpoint[0].position;
			}
			break;
		case senceIn.gammingAPPquit:
			GameObject exitdialog2 = GameObject.Find("exit2(Clone)");
			if(exitdialog2==null){
			GameObject ui=(GameObject)Instantiate(UIarr[0]);
			ui.transform.parent=GameObject.Find("UI Root (3D)/Camera/Panel").transform;
			ui.transform.position=UIbothpoint[0].position;
			}
			break;
		case senceIn.main:
			Application.LoadLevel(5);
			globalvalue.Asyloading=1;
			break;
		case senceIn.carseclectsfanhui:
			Application.LoadLevel(0);
			break;
		case senceIn.help:
			Application.LoadLevel(3);
			break;
		case senceIn.restart:
			Application.LoadLevel(5);
			PlayercarRun.istart=false;
			GameObject.Find("globalData(Clone)" ).GetComponent<globalvalue>().Selectcarend=rayhitselect.selectedcar;
			GameObject.Find("globalData(Clone)" ).GetComponent<AudioSource>().volume=0;
			globalvalue.Asyloading=2;
			break;
		case senceIn.appquitenter:
			// Without Isyidongjifei, quitting also needs isexit from Update; otherwise the press
			// does nothing.
			if(globalvalue.Isyidongjifei){
				Application.Quit();
			}else if(!globalvalue.Isyidongjifei&&isexit){
				
				Application.Quit();
			}
			break;
		case senceIn.appquitquxiao:
			// Removes whichever exit dialog is open, from the menu or from the game.
			Destroy(GameObject.Find("exit(Clone)"));
			Destroy(GameObject.Find("exit2(Clone)"));
			break;
		case senceIn.stopshow:
			stopUI.SetActive(true);

            if (!globalvalue.Isyidongjifei)
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    admobclass = new AndroidJavaClass("com.th.speedracing.StreetRacing.MainActivity");
                    admobclass.CallStatic("setupAdsover");
                }
            }

			break;
		case senceIn.fanhuiyouxi:
			stopUI.SetActive(false);
			break;
		case senceIn.chengjiu:
			Application.LoadLevel(6);
			break;
		case senceIn.playinghelp:
			// Freezes time and swaps to the help camera; playingcense undoes both.
			Time.timeScale=0;
			playingCamera.SetActive(false);
			pausehelpCamera.SetActive(true);
			break;
		case senceIn.playingcense:
			Time.timeScale=1;
			playingCamera.SetActive(true);
			pausehelpCamera.SetActive(false);
			break;
		case senceIn.moregames:
            if (!globalvalue.Isyidongjifei)
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    admobclass = new AndroidJavaClass("com.th.speedracing.StreetRacing.MainActivity");
                    admobclass.CallStatic("setupAds");
                }
			}
			break;
		}
	}
}
