/*
 * Runs one of three power-up buttons chosen by DJS: jingdeng, citie or sheld. The charge counts
 * are static and loaded from PlayerPrefs in Start, so every button shares them. OnClick spends one
 * charge, saves the new count and sets the matching static flag. Update times the effect and
 * clears the flag after 8 s for jingdeng and citie, or 4 s for sheld. Both methods recompute
 * PlayercarRun.istart from golds, so nothing happens unless golds is positive.
 */
using UnityEngine;

public class daojushiyong : MonoBehaviour {
	public static bool jindengIS =false;
	public enum daojus{jingdeng,citie,sheld};
	public daojus DJS;
	private float jindengtime;
	private float cttime;
	private float sheldtime;
	public static bool Iscitie; 
	public static bool IsShled;
	public UISpriteAnimation  UIA;
	public UIvalue uivalue;
	public static int JDnum;
	public static int CTnum;
	public static int sheldnum;
	public GameObject turbofire;
	public soundcontrol Soundctrl;
	public GameObject playcar;
	public GameObject jingdeng;
	public PlayercarRun playcarrun;
	// Use this for initialization
	void Start () {
		JDnum = PlayerPrefs.GetInt("jindengnum");
		CTnum = PlayerPrefs.GetInt("CTnum");
		sheldnum = PlayerPrefs.GetInt("SheldNum");
		UIA = GameObject.Find("UI Root (3D)/jindeng").GetComponent<UISpriteAnimation>();
		Soundctrl = GameObject.FindWithTag("audio1").GetComponent<soundcontrol>();
	}
	
	void Awake(){
	   uivalue = GameObject.Find("UI Root (3D)").GetComponent<UIvalue>();
	}
	
	// Update is called once per frame
	void Update () {
		if(playcar == null)
			{playcar = GameObject.FindWithTag("players");}
		if(playcarrun == null){
			playcarrun = GameObject.FindWithTag("players").GetComponent<PlayercarRun>();
		}
		
		// istart is written here every frame as golds > 0, overriding any other setting; golds of
		// 0 stops the race.
		PlayercarRun.istart = PlayercarRun.golds > 0;
		if(PlayercarRun.istart)
		{
			switch(DJS)
			{
			case daojus.jingdeng :
							uivalue.UL_jindengNUM.text = JDnum.ToString();
				if(jindengIS)
				{
					UIA.enabled = true;
					 // Refills the cooldown mask when it reads exactly 0, then drains it by 0.125
					 // per second, so a full mask lasts 1 / 0.125 = 8 s, the same as the timer.
					 if(uivalue.daojuMask[0].fillAmount == 0){
										 uivalue.daojuMask[0].fillAmount = 1;}
					 uivalue.daojuMask[0].fillAmount -= 0.125f * Time.deltaTime;
					jindengtime += Time.deltaTime;
					if(jindengtime >= 8){
					
						jindengtime = 0;
						jindengIS = false;
						// Pauses the alarm that OnClick started, once the effect ends.
						Soundctrl.alarm.Pause();
					
					}
				}
				  
			else{  UIA.enabled = false;  }
					break;
			case daojus.citie :
						uivalue.UL_citieNUM.text = CTnum.ToString();
				if(Iscitie)
					{
					        cttime += Time.deltaTime;
					        if(uivalue.daojuMask[1].fillAmount == 0){
							uivalue.daojuMask[1].fillAmount = 1;}
							uivalue.daojuMask[1].fillAmount -= 0.125f * Time.deltaTime;
					if(cttime >= 8){
					    cttime = 0;
					    Iscitie = false;
					    
				     }
					}
					break;
			// The shield shows no cooldown mask and lasts 4 s.
			case daojus.sheld :
						uivalue.UL_sheldNUM.text = sheldnum.ToString();
                if(IsShled)
				     {
					sheldtime += Time.deltaTime;
					if(sheldtime >= 4){
					   sheldtime = 0;
					   IsShled = false;
					}
				}
					break;
			    }
		}
	}
	
	void OnClick(){
		PlayercarRun.istart = PlayercarRun.golds > 0;
		if(PlayercarRun.istart){
			switch(DJS){
				case daojus.jingdeng :
					// & ! is a non-short-circuit and-not: a charge is spent only when the count is
					// positive and the effect is not already active, so a second press mid-effect
					// does nothing.
					if(JDnum >0 &! jindengIS)
					{	Soundctrl.alarm.Play();jindengIS = true;
						JDnum -=1;
						PlayerPrefs.SetInt("jindengnum",JDnum);
					 }
					 break;
				case daojus.citie :
						if(CTnum > 0 &! Iscitie)
						{Iscitie = true;
						 CTnum -= 1;
						PlayerPrefs.SetInt("CTnum",CTnum);
						}
					    break;
				case daojus.sheld :
				   if(sheldnum > 0 &! IsShled){
				   IsShled = true;
				   sheldnum -=1;
					// The shield effect is spawned from effect[8] at the car and parented to it so
					// it moves with the car.
					GameObject sheldeffect = (GameObject)Instantiate(playcarrun.effect[8],playcar.transform.position,playcarrun.effect[8].transform.rotation);
					sheldeffect.transform.parent = playcar.transform;
					PlayerPrefs.SetInt("SheldNum",sheldnum);
				   }
					break;
			}
	}
	}
}
