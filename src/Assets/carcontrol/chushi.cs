using UnityEngine;

public class chushi : MonoBehaviour {

	public GameObject glv;
	public GameObject secondglv;
	// Use this for initialization
	void Start () {
	  // A new copy is made only when no "globalData(Clone)" is found.
	  secondglv = GameObject.Find("globalData(Clone)");
		if(secondglv == null){
			Instantiate(glv);
		
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
