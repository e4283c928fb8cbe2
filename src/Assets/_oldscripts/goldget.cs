using UnityEngine;

public class goldget : MonoBehaviour {
	public enum getgold
	{
		gold,
		chengjiu
	}
	public getgold GGold = getgold.chengjiu;
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	    // Gold pickups are destroyed two seconds after this runs, chengjiu ones after four.
	    switch (GGold)
        {
            case getgold.gold:
                Destroy(this.gameObject, 2f);
                break;
            case getgold.chengjiu:
                Destroy(this.gameObject, 4f);
                break;
        }
	}
}
