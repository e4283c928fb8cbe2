/*
 * Drives one pedal-style touch button whose kind is set by PDU. UP boosts the player car, Down
 * brakes it, and jump has no branch here. Start hides the boost effect and looks up the sound,
 * motion-blur and global-data objects. Update finds and caches the player car once
 * PlayercarRun.golds is not negative, then sets the shared static ISjiasu while the race runs.
 * OnPress is called with true on press and false on release, and it changes PlayercarRun's static
 * forcedrag and forcepower by equal and opposite amounts, so each press needs its matching release
 * to return them to where they started.
 */
using UnityEngine;

public class careffect : MonoBehaviour {
	
	public enum powerdownup{UP,Down,jump};
	public powerdownup PDU;
	public GameObject jiasu;
	public globalvalue glv;
   public static bool ISjiasu = false;
	public GameObject playCars;
	public MotionBlur Dymohu;
	public bool ISpeedJia;
	public PlayercarRun pcr;
	public soundcontrol Soundctrl;
	
	void Awake(){
	}
	// Use this for initialization
	void Start () {
		if(jiasu != null)
		{jiasu.SetActive(false);}
		
	    Soundctrl = GameObject.FindWithTag("audio1").GetComponent<soundcontrol>();
		Dymohu = GameObject.FindWithTag("MainCamera").GetComponent<MotionBlur>();
		glv = GameObject.Find("globalData(Clone)").GetComponent<globalvalue>();
	}
	 


	// Update is called once per frame
	void Update () {
		// A negative golds marks the end of the run, so nothing is cached or updated then.
		if(PlayercarRun.golds >-1){
			if(playCars == null)
				{playCars = GameObject.FindWithTag("players");
				 pcr = playCars.GetComponent<PlayercarRun>();
				}
			if(PlayercarRun.istart)
			{
				// True while forward speed is within 5 of the current drag limit: with forcedrag
				// 60, any z-velocity from 55 up sets ISjiasu.
				if(GameObject.FindWithTag("players").rigidbody.velocity.z >= PlayercarRun.forcedrag-5)
				{
					 ISjiasu = true;
				}
				else{
					 ISjiasu = false;
				}
		
			}
		}
	}
	
	void OnPress(bool ISpress){
		if(PlayercarRun.golds >-1)
		{
		if(PDU == powerdownup.UP){
			if(ISpress){
				ISpeedJia = true;
				jiasu.SetActive(true);
				// Lengthens particle life on emitters 0 and 2 while boosting; release puts both
				// back to 0.2.
				pcr.effect[0].GetComponent<ParticleEmitter>().minEnergy = 1;
				pcr.effect[0].GetComponent<ParticleEmitter>().maxEnergy = 1.5f;
				pcr.effect[2].GetComponent<ParticleEmitter>().minEnergy = 1;
				pcr.effect[2].GetComponent<ParticleEmitter>().maxEnergy = 1.5f;
				// A press adds a one-off forward velocity change of 5 and raises drag and power by
				// 20 and 10; release takes the same 20 and 10 back off.
				playCars.rigidbody.AddForce(Vector3.forward*5,ForceMode.VelocityChange);
				PlayercarRun.forcedrag += 20;
				PlayercarRun.forcepower += 10;
			}
			else if(ISpress == false){
				ISpeedJia = false;
				jiasu.SetActive(false);
				pcr.effect[0].GetComponent<ParticleEmitter>().minEnergy = 0.2f;
				pcr.effect[0].GetComponent<ParticleEmitter>().maxEnergy = 0.2f;
				pcr.effect[2].GetComponent<ParticleEmitter>().minEnergy = 0.2f;
				pcr.effect[2].GetComponent<ParticleEmitter>().maxEnergy = 0.2f;
				PlayercarRun.forcedrag -= 20;
				PlayercarRun.forcepower -= 10;
			}
		}
		if(PDU == powerdownup.Down){
		
			if(ISpress){
				// The brake branch looks the car up by tag on each call instead of using pcr.
				GameObject.FindWithTag("players").GetComponent<PlayercarRun>().wheelRR.brakeTorque = 100f;
				GameObject.FindWithTag("players").GetComponent<PlayercarRun>().wheelRL.brakeTorque = 100f;
				GameObject.FindWithTag("players").GetComponent<PlayercarRun>().TRbrake1.enabled = true;
				GameObject.FindWithTag("players").GetComponent<PlayercarRun>().TRbrake2.enabled = true;
                Soundctrl.breakcar.Play();
				}
			else if(!ISpress){
				GameObject.FindWithTag("players").GetComponent<PlayercarRun>().wheelRR.brakeTorque = 0f;
				GameObject.FindWithTag("players").GetComponent<PlayercarRun>().wheelRL.brakeTorque = 0f;
				GameObject.FindWithTag("players").GetComponent<PlayercarRun>().TRbrake1.enabled = false;
				GameObject.FindWithTag("players").GetComponent<PlayercarRun>().TRbrake2.enabled = false;
                Soundctrl.breakcar.Pause();
			}
		}
		}
	}
}
