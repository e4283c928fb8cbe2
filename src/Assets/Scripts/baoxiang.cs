using UnityEngine;

public class baoxiang : MonoBehaviour {
	public	enum daoju 
{
	jindeng,
			citie
}
	public Transform pos;
	public GameObject cars;
	public GameObject box;
	// Use this for initialization

	void Start () {
		cars=GameObject.FindWithTag("players");
		pos =transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Turns one degree per frame, so spin speed follows the frame rate.
		box.transform.Rotate(-Vector3.forward);
	}
}
