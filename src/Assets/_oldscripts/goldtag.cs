/*
 * Pulls this object toward the car tagged "players" while the static daojushiyong.Iscitie flag is
 * set. Start adds a position tween and a scale tween, sets their durations and leaves both
 * disabled. Each frame, CitieSystem checks the flag and the distance to the car. Within 50 units,
 * it aims the position tween one unit above the car and the scale tween at unit scale, then
 * enables both. It also schedules the object for destruction after five seconds.
 */
using UnityEngine;

public class goldtag : MonoBehaviour {
    public GameObject playercar;
    public TweenPosition tweenposition;
    public TweenScale tweenscale;
	// Use this for initialization
	void Start () {
        playercar = GameObject.FindWithTag("players");

        this.gameObject.AddComponent<TweenPosition>();
        this.gameObject.AddComponent<TweenScale>();
        tweenposition = this.gameObject.GetComponent<TweenPosition>();
        tweenscale = this.gameObject.GetComponent<TweenScale>();
        tweenscale.duration = 1.5f;
        tweenposition.duration = 1.0f;
        // Both tweens start disabled, so nothing moves until the flag is set and the car is within
        // range.
        tweenposition.enabled = false;
        tweenscale.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
        CitieSystem();
	}
    void CitieSystem()
    {
        if (daojushiyong.Iscitie)
        {
            this.transform.parent = null;
            this.gameObject.transform.parent = this.gameObject.transform;

            if (Vector3.Distance(this.gameObject.transform.position, this.playercar.transform.position) < 50f)
            {

                tweenposition.from = this.gameObject.transform.position;
                tweenposition.to = new Vector3(playercar.transform.position.x, playercar.transform.position.y + 1, playercar.transform.position.z);
                tweenscale.from = this.gameObject.transform.localScale;
                tweenscale.to = Vector3.one;
                tweenposition.enabled = true;
                tweenscale.enabled = true;
                Destroy(this.gameObject, 5f);
            }
        }
    }
}
