using UnityEngine;

public class testjump : MonoBehaviour {
    public GameObject sss;
    public GameObject sss2;
	// Use this for initialization
	void Start () {
        // Moves the rigidbody's center of mass to the local position of sss.
        rigidbody.centerOfMass = sss.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
        // While Space is held, 0.5 upward velocity is added each frame and a downward push at sss2
        // tilts the body.
        if (Input.GetKey(KeyCode.Space))
        {
            transform.rigidbody.AddForce(Vector3.up * 0.5f, ForceMode.VelocityChange);
            transform.rigidbody.AddForceAtPosition(-Vector3.up, sss2.transform.position, ForceMode.Acceleration);
        }
	}
}
