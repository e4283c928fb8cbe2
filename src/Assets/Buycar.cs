/*
 * Sells and displays unlockable cars on a shop screen. OnClick takes carvalue from the shared
 * score in globalvalue, sets one unlock flag and saves both to PlayerPrefs. Update then copies the
 * flags every frame onto each slot's button, text and lock objects.
 */
using UnityEngine;

public class Buycar : MonoBehaviour {
	/// <summary>
	/// car2button sets zhuangtai2, and so on up to car5button, which sets zhuangtai5.
	/// </summary>
	public enum button{
		car2button,
		car3button,
		car4button,
		car5button
	}
	/// <summary>
	/// The first slot is driven by zhuangtai2, and each carN group below is driven by flag N+1.
	/// </summary>
	public GameObject car1bt;
	public GameObject car1tex;
	public GameObject car1Unclock;

	public GameObject car2bt;
	public GameObject car2tex;
	public GameObject car2Unclock;

	public GameObject car3bt;
	public GameObject car3tex;
	public GameObject car3Unclock;

	public GameObject car4bt;
	public GameObject car4tex;
	public GameObject car4Unclock;
	public globalvalue glv;
	public button bT;
	public int carvalue=100;
	void Start () {
		// Update and OnClick both read glv, so this lookup must succeed first.
		glv=GameObject.Find("globalData(Clone)").GetComponent<globalvalue>();
	}
	void Awake () {




	}
	void Update () {
		carzhuangtai();
	}
	/// <summary>
	/// A purchase happens only when the score covers the price. With defen 250 and carvalue 100,
	/// the score becomes 150 and the flag becomes 1. With defen 50, 50-100 is -50, so nothing
	/// changes. The flag and the score are both saved so the purchase persists.
	/// </summary>
	void OnClick(){
		switch(bT){

		case button.car2button:
			if(glv.defen-carvalue>=0){
				glv.defen-=carvalue;
				glv.zhuangtai2=1;
				PlayerPrefs.SetInt("zhuangtai2",glv.zhuangtai2);
				PlayerPrefs.SetInt("sorce",glv.defen);
			}
			break;
		case button.car3button:
			if(glv.defen-carvalue>=0){
				glv.defen-=carvalue;
				glv.zhuangtai3=1;
				PlayerPrefs.SetInt("zhuangtai3",glv.zhuangtai3);
				PlayerPrefs.SetInt("sorce",glv.defen);
			}
			break;
		case button.car4button:
			if(glv.defen-carvalue>=0){
				glv.defen-=carvalue;
				glv.zhuangtai4=1;
				PlayerPrefs.SetInt("zhuangtai4",glv.zhuangtai4);
				PlayerPrefs.SetInt("sorce",glv.defen);
			}
			break;
		case button.car5button:
			if(glv.defen-carvalue>=0){
				glv.defen-=carvalue;
				glv.zhuangtai5=1;
				PlayerPrefs.SetInt("zhuangtai5",glv.zhuangtai5);
				PlayerPrefs.SetInt("sorce",glv.defen);
			}
			break;
		}
	}
	/// <summary>
	/// A flag of 1 shows the button and hides the text and lock, and 0 does the reverse. Any other
	/// value leaves the objects untouched. Null slots are skipped.
	/// </summary>
	void carzhuangtai(){

		if(glv.zhuangtai2==1){
			if(car1bt!=null){
				car1bt.SetActive(true);
			}
			if(car1tex!=null){
				car1tex.SetActive(false);
			}
			if(car1Unclock!=null){
				car1Unclock.SetActive(false);
			}
		}else if(glv.zhuangtai2==0){
			if(car1bt!=null){
				car1bt.SetActive(false);
			}
			if(car1tex!=null){
				car1tex.SetActive(true);
			}
			if(car1Unclock!=null){
				car1Unclock.SetActive(true);
			}
		}
		
		if(glv.zhuangtai3==1){
			if(car2bt!=null){
				car2bt.SetActive(true);
			}
			if(car2tex!=null){
				car2tex.SetActive(false);
			}
			if(car2Unclock!=null){
				car2Unclock.SetActive(false);
			}
		}else if(glv.zhuangtai3==0){
			if(car2bt!=null){
				car2bt.SetActive(false);
			}
			if(car2tex!=null){
				car2tex.SetActive(true);
			}
			if(car2Unclock!=null){
				car2Unclock.SetActive(true);
			}
		}

		if(glv.zhuangtai4==1){
			if(car3bt!=null){
				car3bt.SetActive(true);
			}
			if(car3tex!=null){
				car3tex.SetActive(false);
			}
			if(car3Unclock!=null){
				car3Unclock.SetActive(false);
			}
		}else if(glv.zhuangtai4==0){
			if(car3bt!=null){
				car3bt.SetActive(false);
			}
			if(car3tex!=null){
				car3tex.SetActive(true);
			}
			if(car3Unclock!=null){
				car3Unclock.SetActive(true);
			}
		}

		if(glv.zhuangtai5==1){
			if(car4bt!=null){
				car4bt.SetActive(true);
			}
			if(car4tex!=null){
				car4tex.SetActive(false);
			}
			if(car4Unclock!=null){
				car4Unclock.SetActive(false);
			}
		}else if(glv.zhuangtai5==0){
			if(car4bt!=null){
				car4bt.SetActive(false);
			}
			if(car4tex!=null){
				car4tex.SetActive(true);
			}
			if(car4Unclock!=null){
				car4Unclock.SetActive(true);
			}
		}
	}
}
