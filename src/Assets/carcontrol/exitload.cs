/*
 * On Android, Start asks the native activity to show its closing ad. Update polls that activity's
 * static isshow field every frame and quits the application once it reads true. On other platforms
 * isexit keeps its Inspector value.
 */
using UnityEngine;

public class exitload : MonoBehaviour {
	
	public globalvalue glv;
	public bool isexit;
	public AndroidJavaClass admobclass;
	// Use this for initialization
	void Start () {
		glv = GameObject.Find("globalData(Clone)").GetComponent<globalvalue>();
		if(Application.platform == RuntimePlatform.Android){
                admobclass = new AndroidJavaClass("com.th.speedracing.StreetRacing.MainActivity");
				 admobclass.CallStatic("setupAdsover");
			}
	}
	
	// Update is called once per frame
	void Update () {
		if(Application.platform == RuntimePlatform.Android){
                admobclass = new AndroidJavaClass("com.th.speedracing.StreetRacing.MainActivity");
                isexit = admobclass.GetStatic<bool>("isshow");
			}
		if(isexit){
			Application.Quit();
		}
	}
}
