/*
 * In Start, fills the game-over labels from the run's distance and time string. It pays out gold
 * equal to half the distance, adds that gold to the saved score, and lowers the global music
 * volume to 0.6.
 */
using UnityEngine;

public class gameoverUIvalue : MonoBehaviour {

	public UILabel UI_distance;
	public UILabel UI_time;
	public UILabel UI_gold;
	public globalvalue glvalue;
	// Use this for initialization
	void Awake(){
		
	}
	void Start () {
		
		glvalue = GameObject.Find("globalData(Clone)").GetComponent<globalvalue>();
		UI_distance.text =(Mathf.Round(UIvalue.distancevalue)).ToString() + "m";
		UI_time.text = glvalue.times;
		UI_gold.text = finalgold((int)UIvalue.distancevalue).ToString();  
		glvalue.defen = finalgold((int)UIvalue.distancevalue)+glvalue.defen;
		PlayerPrefs.SetInt("sorce",GameObject.Find("globalData(Clone)").GetComponent<globalvalue>().defen);
		
		GameObject.Find("globalData(Clone)").GetComponent<AudioSource>().volume = 0.6f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Integer division truncates: a distance of 1235.8 is cast to 1235 and pays 617.
	/// </summary>
	int finalgold(int distance){
		return distance/2;
	}
}
