/*
 * Backs one achievement-reward button, with the reward chosen by UBT. Start loads the eight
 * claimed flags from PlayerPrefs into static fields, which chengjiuUImanger reads to mark buttons
 * as already claimed. OnClick adds the reward to GLV.defen and destroys the button's BoxCollider
 * so it can't be clicked again. It then stores the flag as 1 under the key named after its tier.
 */
using UnityEngine;

public class chengjiuUI : MonoBehaviour {
	public globalvalue GLV;
	public enum  UBtype{gold10000,gold20000,gold50000,gold100000,gold200000,gold5000000,anycar,threecar};
    public UBtype UBT;
	/// <summary>
	/// Static, so every button and the manager share one copy; 0 means unclaimed, since
	/// PlayerPrefs.GetInt returns 0 for a missing key, and 1 means claimed.
	/// </summary>
	public static int c1 = 0;
	public static int c2;
	public static int c5;
	public static int c10;
	public static int c20;
	public static int c500;
	public static int canycar;
	public static int cthreecar;
	// Use this for initialization
	void Start () {
		GLV = GameObject.Find("globalData(Clone)").GetComponent<globalvalue>();
		c1 = PlayerPrefs.GetInt("10000");
		c2 = PlayerPrefs.GetInt("20000");
		c5 = PlayerPrefs.GetInt("50000");
		c10 = PlayerPrefs.GetInt("100000");
		c20 = PlayerPrefs.GetInt("200000");
		c500 = PlayerPrefs.GetInt("5000000");
		canycar = PlayerPrefs.GetInt("anycar");
		cthreecar = PlayerPrefs.GetInt("threecar"); 
	}
	
	 
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(){
		switch( UBT){
		case UBtype.gold10000:
			// Rewards grow with the tier, from 500 for the 10000 tier to 200000 for the 5000000
			// tier; anycar gives 2000 and threecar 10000.
			GLV.defen = GLV.defen + 500;
			Destroy(gameObject.GetComponent<BoxCollider>());
			c1 = 1;
			PlayerPrefs.SetInt("10000",c1);
					break;
		case UBtype.gold20000:
			GLV.defen = GLV.defen +1000;Destroy(gameObject.GetComponent<BoxCollider>());
			c2 = 1;
			PlayerPrefs.SetInt("20000",c2);
		break;
		case UBtype.gold50000:
			GLV.defen = GLV.defen +2000;Destroy(gameObject.GetComponent<BoxCollider>());
			c5 = 1;
			PlayerPrefs.SetInt("50000",c5);
		break;
		case UBtype.gold100000:
			GLV.defen = GLV.defen +5000;Destroy(gameObject.GetComponent<BoxCollider>());
			c10 = 1;
			PlayerPrefs.SetInt("100000",c10);
		break;
		case UBtype.gold200000:
			GLV.defen = GLV.defen +10000;Destroy(gameObject.GetComponent<BoxCollider>());
			c20 = 1;
			PlayerPrefs.SetInt("200000",c20);
		break;
		case UBtype.gold5000000:
			GLV.defen = GLV.defen +200000;Destroy(gameObject.GetComponent<BoxCollider>());
			c500 = 1;
			PlayerPrefs.SetInt("5000000",c500);
		break;
		case UBtype.anycar:
			GLV.defen = GLV.defen +2000;Destroy(gameObject.GetComponent<BoxCollider>());
			canycar = 1;
			PlayerPrefs.SetInt("anycar",canycar);
		break;
		case UBtype.threecar:
			GLV.defen = GLV.defen +10000;Destroy(gameObject.GetComponent<BoxCollider>());
			cthreecar = 1;
			PlayerPrefs.SetInt("threecar",cthreecar);
		break;
		}
	}
}
