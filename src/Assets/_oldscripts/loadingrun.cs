using UnityEngine;
using System.Collections;

public class loadingrun : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        StartCoroutine(runload());
    }

    void Awake()
    {
    }


    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Rotates one degree about local up, waits one frame, then rotates one more degree.
    /// </summary>
    IEnumerator runload()
    {
        this.transform.Rotate(Vector3.up, Space.Self);
        yield return 1;
        this.transform.Rotate(Vector3.up, Space.Self);
    }
}
