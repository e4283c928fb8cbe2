/*
 * Holds data carried across scenes: the selected car, score, car state values, distance records
 * and the sound switch. Other scripts find it by the name globalData(Clone), the name Unity gives
 * an instantiated copy of a prefab called globalData. Start copies the Inspector flag into the
 * static Isyidongjifei and sets up ads on Android when that flag is false. It then loads saved
 * values from PlayerPrefs. Update keeps the object alive across scene loads and, every frame,
 * turns sound on or off for the player car, the camera's audio sources, NPC cars and audio-tagged
 * objects according to ISmusic.
 */
using UnityEngine;
using System.Collections.Generic;

public class globalvalue : MonoBehaviour {
	
	public GameObject Selectcarend;
	public  static GameObject[] Playerobjs;
	public float Maxdistance;
	public int defen;
	public int zhuangtai1;
	public int zhuangtai3;
	public int zhuangtai4;
	public int zhuangtai5;
	public int zhuangtai2;
	public string times;
	public static int Asyloading;
	public float leijidistance;

    public AndroidJavaClass ADmob;

    public static bool ISmusic = true;

	/// <summary>
	/// A static copy of isyidongjifei, so scripts without a reference, such as carshuxing, can skip
	/// ads and distance saving.
	/// </summary>
	public static bool Isyidongjifei;
	public bool isyidongjifei;

    public List<AudioListener> audiolistener;
    void Awake(){
    	
	}
	void Start () {
		ISmusic = true;
		
		Isyidongjifei = isyidongjifei;
		if(!Isyidongjifei){
		if(Application.platform == RuntimePlatform.Android){
                ADmob = new AndroidJavaClass("com.th.speedracing.StreetRacing.MainActivity");
                ADmob.CallStatic("setupAds");
                ADmob.CallStatic("setupAds1");
			}
		}
        defen = PlayerPrefs.GetInt("sorce");
		zhuangtai1 = PlayerPrefs.GetInt("zhuangtai1");
		zhuangtai2 = PlayerPrefs.GetInt("zhuangtai2");
		zhuangtai3 = PlayerPrefs.GetInt("zhuangtai3");
		zhuangtai4 = PlayerPrefs.GetInt("zhuangtai4");
		zhuangtai5 = PlayerPrefs.GetInt("zhuangtai5");
		leijidistance = PlayerPrefs.GetFloat("leijijuli");
		Maxdistance = PlayerPrefs.GetFloat("maxdistance");
		// A saved score of 0 is treated as a new player, so a score spent down to exactly 0 also
		// comes back as 5000 on the next load.
		if(defen ==0){defen = 5000;PlayerPrefs.SetInt("sorce",defen);}
	}
	
	// Update is called once per frame
	void Update () {
		print(PlayercarRun.istart.ToString());
        // DontDestroyOnLoad is applied only on frames where a level load is in progress.
        if(Application.isLoadingLevel){
        DontDestroyOnLoad(gameObject);
        }
       
        if( ISmusic == true){
           GameObject[] listplayers = GameObject.FindGameObjectsWithTag("players");
               // The break stops after the first player-tagged car, so only one car's AudioSource
               // is toggled.
               foreach(GameObject player in listplayers){
               AudioSource playmusic = player.GetComponent<AudioSource>();
               if(playmusic != null){playmusic.enabled = true;}
               
              break;
               }      
              
              GameObject audiogm = GameObject.Find("Camera/audio");
              
              if(audiogm != null)
              {
              // Indexes five AudioSources on Camera/audio, so that object needs at least five.
              Component[] audiostate = audiogm.GetComponents(typeof(AudioSource));
              AudioSource  audiotemp1 = (AudioSource)audiostate[0];
              AudioSource  audiotemp2 = (AudioSource)audiostate[1];
              AudioSource  audiotemp3 = (AudioSource)audiostate[2];
              AudioSource  audiotemp4 = (AudioSource)audiostate[3];
              AudioSource  audiotemp5 = (AudioSource)audiostate[4];
		     	      audiotemp1.enabled = true;
					  audiotemp2.enabled = true;
					  audiotemp3.enabled = true;
					  audiotemp4.enabled = true;
					  audiotemp5.enabled = true;
              }
		
              
        
              
              
               GameObject[] npccars = GameObject.FindGameObjectsWithTag("npc");
			    foreach(GameObject npccar in npccars){
				AudioSource npcaudio = npccar.GetComponent<AudioSource>();
				   if(npcaudio != null)
				      {npcaudio.enabled = true;}
			    }
				
				
				GameObject[] audiolist = GameObject.FindGameObjectsWithTag("audio");
                     foreach(GameObject auditemp in audiolist){
						 AudioSource tempOBJ = auditemp.GetComponent<AudioSource>();
                      // Calls Play only on sources that are not already playing, so playback in
                      // progress isn't restarted every frame.
                      if(tempOBJ != null && !tempOBJ.isPlaying){
						  tempOBJ.Play();
					  } 
                     }
    }else{
		 GameObject[] listplayers = GameObject.FindGameObjectsWithTag("players");
               foreach(GameObject player in listplayers){
                  AudioSource playmusic = player.GetComponent<AudioSource>();
               if(playmusic != null){playmusic.enabled = false;}
               
              break;
               }      
              
              GameObject audiogm = GameObject.Find("Camera/audio");
              if(audiogm != null)
              {
              Component[] audiostate = audiogm.GetComponents(typeof(AudioSource));
              AudioSource  audiotemp1 = (AudioSource)audiostate[0];
              AudioSource  audiotemp2 = (AudioSource)audiostate[1];
              AudioSource  audiotemp3 = (AudioSource)audiostate[2];
              AudioSource  audiotemp4 = (AudioSource)audiostate[3];
              AudioSource  audiotemp5 = (AudioSource)audiostate[4];
              audiotemp1.enabled = false;
			  audiotemp2.enabled = false;
			  audiotemp3.enabled = false;
			  audiotemp4.enabled = false;
			  audiotemp5.enabled = false;
              }
              
               GameObject[] npccars = GameObject.FindGameObjectsWithTag("npc");
			    foreach(GameObject npccar in npccars){
				AudioSource npcaudio = npccar.GetComponent<AudioSource>();
				if(npcaudio != null)
				{npcaudio.enabled = false;}
			    }
				
				
				GameObject[] audiolist = GameObject.FindGameObjectsWithTag("audio");
                     foreach(GameObject auditemp in audiolist){
						 AudioSource tempOBJ = auditemp.GetComponent<AudioSource>();
                      if(tempOBJ != null){
                          // Turning sound off pauses the audio-tagged sources instead of disabling
                          // them, unlike the other groups.
                          tempOBJ.Pause();
						  
					  }
                     }
	}
	
	}

}
