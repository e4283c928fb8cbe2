using UnityEngine;

public class jishi321 : MonoBehaviour
{
    float times = 0;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Hides this object once one second of frame time has accumulated.
        times += Time.deltaTime;
        if (times >= 1)
        {
            this.gameObject.SetActive(false);
        }
     
    }
}
