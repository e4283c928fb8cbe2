using UnityEngine;

public class instantiateget : MonoBehaviour {
    public globalvalue glv;
    public GameObject cameralook;
    public GameObject viewpoint;
	// Use this for initialization
	void Start () {
        // Relies on the global data object having been instantiated earlier under its default
        // clone name.
        glv = GameObject.Find("globalData(Clone)").GetComponent<globalvalue>();
        Instantiate(glv.Selectcarend, new Vector3(0, -0.01f, -477.509f), Quaternion.identity);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
