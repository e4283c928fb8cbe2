/*
 * Runs the race HUD. Each frame it advances the start countdown, then, while PlayercarRun.golds is
 * above -1, refreshes speed, elapsed time, distance, lives, score, boost bar and rpm gauges from
 * the car's rigidbody and PlayercarRun's statics. Every widget is null-checked so a scene can
 * leave some out, and the longest distance is stored on the globalData object and in PlayerPrefs.
 */
using UnityEngine;

public class UIvalue : MonoBehaviour {
	public UILabel UL_time,UL_distance,UL_defen;
	public UISprite leftprogress,rightprogress;
	public UILabel UL_lifes;
	public UILabel UL_test;
	public UILabel UL_daojishi;
	public UILabel  UL_jindengNUM;
	public UISprite    UL_chongci;
	public UILabel UL_LED;
	public GameObject  [] daojishi;
	
	public UISprite[] daojuMask; 
	public UILabel UL_citieNUM;
	public UILabel UL_jinbi;
	public UILabel UL_sheldNUM;
	public GameObject UL_huoyanAnimation;
	public static float distancevalue=0;

	public GameObject startposition;
	public string time;
	
	public string starttime;
	int min;
	int Time_min;

	/// <summary>
	/// Found by the players tag in Start; Update reads its velocity and position.
	/// </summary>
	public  static GameObject  playercar;
	
	void Start () 
	{
		playercar=GameObject.FindWithTag("players");
		if(UL_huoyanAnimation!=null)
		{
			UL_huoyanAnimation.GetComponent<UISprite>().enabled=false;
		}
		if(rightprogress!=null)
		{rightprogress.fillAmount=0;
			leftprogress.fillAmount=0;}
		if(UL_jinbi!=null)
		{
			UL_jinbi.text=PlayerPrefs.GetInt("sorce").ToString();
		}
		if(UL_citieNUM!=null)
		{
			UL_sheldNUM.text=daojushiyong.sheldnum.ToString();
			UL_citieNUM.text=daojushiyong.CTnum.ToString();
			UL_jindengNUM.text=daojushiyong.JDnum.ToString();
			UL_LED.text=playercar.rigidbody.velocity.z.ToString();
		}
	}

	/// <summary>
	/// NPC cars knocked off by PlayercarRun's side rays. 50 starts boost, and the bar shows the
	/// count divided by 50.
	/// </summary>
	public static  float npccars;
	void Awake()
	{
		
	}
	float sec=1;
	float Time_start=5;
	int timeshow=4;
	void Update () 
	{
		jishi();
		if(PlayercarRun.golds>-1)
		{
			print("show");
			if(UL_LED!=null)
			{
				UL_LED.text=Mathf.Round(playercar.rigidbody.velocity.z).ToString();
			}
			if(UL_time!=null)
			{
				// Seconds roll over at 59 and the label rounds them, so 2 minutes and 13.6 seconds
				// reads 2'14s.
				sec+=Time.deltaTime;
				if(sec>=59)
				{
					sec=0;
					min++;
				}		
				
				time=min+"'"+Mathf.Round(sec)+"s";
				UL_time.text=time;
				GameObject.Find("globalData(Clone)").GetComponent<globalvalue>().times=time;
			}
			
			
			if(UL_distance!=null)
			{  
				
				// Straight-line distance from the start marker, not path length. A new maximum is
				// stored on globalData and saved as maxdistance.
				distancevalue=Vector3.Distance (playercar.transform.position, startposition.transform.position);
				UL_distance.text=Mathf.Round(distancevalue).ToString();
				
				
				if(distancevalue>=GameObject.Find("globalData(Clone)").GetComponent<globalvalue>().Maxdistance)
				{
					GameObject.Find("globalData(Clone)").GetComponent<globalvalue>().Maxdistance=distancevalue;
					PlayerPrefs.SetFloat("maxdistance",GameObject.Find("globalData(Clone)").GetComponent<globalvalue>().Maxdistance);
				}	
			}
			
			if(UL_chongci!=null)
			{
				UL_chongci.fillAmount=npccars/50;
			}
			
			if(UL_lifes!=null)
			{
				UL_lifes.text=carshuxing.lifes.ToString();
			}
			
			if(UL_defen!=null)
			{
				UL_defen.text=PlayercarRun.golds.ToString();
				
			}
			
			if(rightprogress!=null)
			{
				rightprogress.fillAmount=PlayercarRun.wheelrpm / 1600;
				leftprogress.fillAmount=PlayercarRun.wheelrpm / 1600;
			}
			if(UL_huoyanAnimation!=null)
			{
				if(npccars>=50)
				{
					UL_huoyanAnimation.GetComponent<UISprite>().enabled=true;
				}else
				{
					UL_huoyanAnimation.GetComponent<UISprite>().enabled=false;
				}
			}
		}
	}
	void jishi()
	{
		
		if(daojishi[1]!=null)
		{
			
			
			Time_start-=Time.deltaTime;
			// The cast truncates toward zero. 3.x shows daojishi[0], 2.x shows [1], 1.x shows [2],
			// and both 0.x and -0.x show [3]; below -1 no case runs, and nothing shown here is
			// ever hidden again.
			switch((int)Time_start)
			{
				
			case 3:daojishi[0].SetActive(true);
				break;
			case 2:daojishi[1].SetActive(true);
				
				break;
			case 1: daojishi[2].SetActive(true);
				break;
			case 0: daojishi[3].SetActive(true);
				break;
			}
			
		}
	}
}
