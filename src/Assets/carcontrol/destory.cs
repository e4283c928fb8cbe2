using UnityEngine;

public class destory : MonoBehaviour {	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame, but the first call already removes the object four seconds later.
		Destroy(this.gameObject,4);
	}
}
