using UnityEngine;
using System.Collections;

public class loadingchange : MonoBehaviour {
    AsyncOperation asyo;
	// Use this for initialization
	void Start () {
        StartCoroutine(loading());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    IEnumerator loading()
    {
        // Loads the scene given by globalvalue.Asyloading without blocking this loading screen.
        asyo = Application.LoadLevelAsync(globalvalue.Asyloading);
        yield return asyo;
    }
}
