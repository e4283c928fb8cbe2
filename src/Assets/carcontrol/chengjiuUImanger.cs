/*
 * Shows and marks the achievement buttons every frame. Update first runs alreadybutton, which
 * removes the collider and changes the tween start color of each button whose static flag in
 * chengjiuUI is 1. It then activates each distance button whose threshold GLV.Maxdistance exceeds
 * and starts its color tween. It does the same for the two car buttons, based on the sum of the
 * five zhuangtai values.
 */
using UnityEngine;

public class chengjiuUImanger : MonoBehaviour {
	public globalvalue GLV;
	 public GameObject BT10000;
	 public GameObject bt20000;
	 public GameObject bt50000;
	 public GameObject bt100000;
	 public GameObject bt200000;
	 public GameObject bt5000000;
	 public GameObject threecars;
	 public GameObject anycar;
	 private GameObject test1;
	// Use this for initialization
	void Start () {
     GLV = GameObject.Find("globalData(Clone)").GetComponent<globalvalue>();
	}
	
	// Update is called once per frame
	void Update () {
	  alreadybutton();
	// Thresholds are strict, so a Maxdistance of exactly 10000 does not reveal the first button.
	if(GLV.Maxdistance >10000)
		{BT10000.SetActive(true);
		 BT10000.GetComponent<TweenColor>().enabled = true;
		}
	if(GLV.Maxdistance >20000)
		{bt20000.SetActive(true);
		 bt20000.GetComponent<TweenColor>().enabled = true;}
	if(GLV.Maxdistance >50000)
		{bt50000.SetActive(true);
		 bt50000.GetComponent<TweenColor>().enabled = true;}
	if(GLV.Maxdistance >100000)
		{bt100000.SetActive(true);
		 bt100000.GetComponent<TweenColor>().enabled = true;}
	if(GLV.Maxdistance >200000)
		{bt200000.SetActive(true);
		 bt200000.GetComponent<TweenColor>().enabled = true;}
	if(GLV.Maxdistance >5000000)
		{bt5000000.SetActive(true);
		 bt5000000.GetComponent<TweenColor>().enabled = true;}
	// With a sum of 4 or more both car buttons show; a sum of 2 or 3 shows only anycar.
	if(GLV.zhuangtai1 + GLV.zhuangtai2 + GLV.zhuangtai3 + GLV.zhuangtai4 + GLV.zhuangtai5 >= 4)
		{threecars.SetActive(true);
		 threecars.GetComponent<TweenColor>().enabled = true;}
	if(GLV.zhuangtai1 + GLV.zhuangtai2 + GLV.zhuangtai3 + GLV.zhuangtai4 + GLV.zhuangtai5 >= 2)
		{anycar.SetActive(true);
		 anycar.GetComponent<TweenColor>().enabled = true;}
	}
	
	void alreadybutton(){
		 
		// Claimed buttons are still activated by Update, but without a collider they no longer
		// receive clicks.
		if(chengjiuUI.c1 == 1)
		{Destroy(BT10000.GetComponent<BoxCollider>());
		  BT10000.GetComponent<TweenColor>().from = new Color(55,255,0,255);}
		if(chengjiuUI.c2 == 1)
		{Destroy(bt20000.GetComponent<BoxCollider>());
		 bt20000.GetComponent<TweenColor>().from = new Color(55,255,0,255);}
		if(chengjiuUI.c5 == 1)
		{Destroy(bt50000.GetComponent<BoxCollider>());
		 bt50000.GetComponent<TweenColor>().from = new Color(55,255,0,255);}
		if(chengjiuUI.c10 == 1)
		{Destroy(bt100000.GetComponent<BoxCollider>());
		 bt100000.GetComponent<TweenColor>().from = new Color(55,255,0,255);}
		if(chengjiuUI.c20 == 1)
		{Destroy(bt200000.GetComponent<BoxCollider>());
		 bt200000.GetComponent<TweenColor>().from = new Color(55,255,0,255);}
		if(chengjiuUI.c500 == 1)
		{Destroy(bt5000000.GetComponent<BoxCollider>());
		 bt5000000.GetComponent<TweenColor>().from = new Color(55,255,0,255);}
		if(chengjiuUI.canycar == 1)
		{Destroy(anycar.GetComponent<BoxCollider>());
		 anycar.GetComponent<TweenColor>().from = new Color(55,255,0,255);}
		if(chengjiuUI.cthreecar == 1)
		{Destroy(threecars.GetComponent<BoxCollider>());
		 threecars.GetComponent<TweenColor>().from = new Color(55,255,0,255);}
	}
	
}
