using UnityEngine;

public class camerashetup : MonoBehaviour {
	public GameObject cameras;
	public GameObject car;
	public float juli;
	public float heights;
	public float Xrotation=76;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Looked up every frame, so a replaced player object is still followed.
		car=GameObject.FindWithTag("players");
		cameras.transform.rotation=Quaternion.Euler(new Vector3(Xrotation,0,0));
		// X is pinned at 0. The camera sits heights above and juli behind the car.
		cameras.transform.position=new Vector3(0,car.transform.position.y+heights,car.transform.position.z-juli);

	}
}
