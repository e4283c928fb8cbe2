using UnityEngine;

public class clean : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void OnTriggerEnter(Collider other) {
		// Only objects tagged "gold" are destroyed. Anything else entering is ignored.
		if(other.gameObject.tag == "gold")
		{   Destroy(other.gameObject);
		}
	}
}
