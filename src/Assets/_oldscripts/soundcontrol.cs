using UnityEngine;

/// <summary>
/// Only holds audio source references set in the inspector; this script plays nothing itself.
/// </summary>
public class soundcontrol : MonoBehaviour
{

    public AudioSource gold;
    public AudioSource wind;
    public AudioSource coll;
    public AudioSource jiasu;
    public AudioSource baoxiao;
    public AudioSource breakcar;
    public AudioSource alarm;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
