/*
 * Drives the player's car as a rigidbody that is pushed forward each frame and steered by keyboard
 * or device tilt. It collects gold and chests through triggers, loses gold on NPC crashes, and
 * enters a boost mode after side raycasts have knocked off 50 NPC cars. Update launches a drive
 * coroutine every frame. Each coroutine waits three seconds, sets the static istart flag, then
 * runs one step: physics, raycasting in hitobj, gold draining in Goldmathf, steering, sound and
 * camera shake. The collision and trigger handlers do nothing until istart is set, and static
 * golds, wheelrpm and forcedrag, plus UIvalue.npccars, carry state to the HUD.
 */
using UnityEngine;
using System.Collections;

public class PlayercarRun : MonoBehaviour 
{
	public WheelCollider wheelFL;
	public WheelCollider wheelFR;
	public WheelCollider wheelRR;
	public WheelCollider wheelRL;
	public float changelevel_control;

	/// <summary>
	/// Set by a crash with an NPC while no shield is active. While it is true, Goldmathf drains
	/// gold in steps of 20 until goldstaken reaches 500 for each crash counted in CollnpcNUm.
	/// </summary>
	private bool IsCollNpc;
	private int CollnpcNUm;
	private int goldstaken;
	public bool keytest;
    public GameObject masscenter;
	public float carpower;
	public float maxspeed=800;
	/// <summary>
	/// Rear-right wheel rpm, copied on each drive step; UIvalue divides it by 1600 to fill its
	/// gauges.
	/// </summary>
	static  public float wheelrpm;
	/// <summary>
	/// Score shared as a static. Start resets it to zero; a negative value makes drive add drag and
	/// stops UIvalue from refreshing the HUD.
	/// </summary>
	static public int golds;
	public GameObject goldpar;
	public GameObject goldfather;
	public float m_fScaleWidth;
	public float m_fScaleHeight;
	public GameObject[] goldarr;
	globalvalue glv ;

	public GameObject chengjiugold;
	GameObject chengjiufather;
	Transform chengjiubothpoint;

	public string tags="npc";
	public float sp;
	public float height;
	public TrailRenderer TRbrake1,TRbrake2;

	public GameObject[] massARR;
	public AndroidJavaClass AndroidClass;


	public float drag;
	static public GameObject currentmap;
	public GameObject test;
	public GameObject speedzhizhen;

	/// <summary>
	/// Gates pickups, crashes and the driving step. Because it is static it keeps its value across
	/// scene loads, so Start clears it, and each drive coroutine sets it again after its
	/// three-second wait.
	/// </summary>
	public static bool istart;
	public GameObject[] effect;

	/// <summary>
	/// Seconds spent in boost mode, added to by drive; hitobj ends the boost only once this reaches
	/// at least 5.
	/// </summary>
	public float JSchixuTIME;
	public soundcontrol Soundctrl;


	public mapmanger daojuAnimation;

	void Awake()
	{
	}

	void Start () 
	{
		if (istart == true) 
		{
			istart=false;
		}
		firstcamera=GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
		originalProjection=firstcamera.projectionMatrix;
		daojuAnimation=GameObject.Find("/UI Root (3D)").GetComponent<mapmanger>();
		gameObject.transform.GetComponent<AudioSource>().pitch=0;
		Soundctrl = GameObject.FindWithTag("audio1").GetComponent<soundcontrol>();
		UIvalue.npccars = 0;
		// Static forward-speed threshold, taken from this instance's drag; drive applies drag
		// above it, and it also scales the engine pitch.
		forcedrag = drag;
		speedzhizhen = GameObject.Find("/UI Root (3D)/Camera/Panel2/GameObject");
		Time.timeScale=1;
		golds = 0;
		// Moves the rigidbody's centre of mass to the marker's local position, which changes how
		// the car tips and turns.
		GetComponent<Rigidbody> ().centerOfMass = masscenter.transform.localPosition;
		goldfather = GameObject.Find ("/UI Root (3D)/Camera/Panel");
		chengjiubothpoint = GameObject.Find ("/UI Root (3D)/max10000").transform;
		chengjiufather = GameObject.Find ("/UI Root (3D)");
		glv = GameObject.Find ("globalData(Clone)").GetComponent<globalvalue> ();
	}

	public static float forcepower=10;
	public static float forcedrag=34.1f;
	void Update () 
	{
		// A new coroutine starts every frame and each one does its step three seconds later. From
		// three seconds in, about one drive step therefore runs per frame, each belonging to the
		// frame three seconds earlier.
		StartCoroutine(drive());
	}
	public Camera firstcamera;
	public bool IsCamerashake;
	public Matrix4x4 originalProjection;
	float shaketime;
	void OnTriggerEnter(Collider other)
	{
		
		// Pickups are ignored until a drive coroutine has finished its three-second wait and set
		// istart.
		if(istart)
		{
			
			if(other.gameObject.tag=="gold")
			{  GameObject gold=(GameObject)Instantiate(effect[1],other.gameObject.transform.position,Quaternion.identity);
				gold.transform.parent=this.transform;
				Soundctrl.gold.Play();	
				
				Destroy(other.gameObject);
				// Each gold pickup is worth 20. A popup copied from goldarr[0] is placed under the
				// HUD panel and tweened toward the score corner.
				golds+=20;
				
				
				goldpar=(GameObject)Instantiate(goldarr[0]);
				
				if(goldpar!=null)
				{
					goldpar.transform.parent=goldfather.transform;
					goldpar.transform.position=new Vector3(0,0.637516f,0);
					goldpar.transform.localScale=new Vector3(0.1119736f,0.03776719f,1);
					goldpar.GetComponent<TweenPosition>().from=new Vector3(0,0.637516f,0);
					goldpar.GetComponent<TweenPosition>().to=new Vector3(-0.1952349f,0.8638153f,0);
				}
			}
			if(other.collider.tag=="baoxiang")
			{
				Soundctrl.baoxiao.Play();
				// Random.Range with ints excludes the upper bound, giving 1 to 100. 1–30 adds a
				// jindeng item (30%), 31–60 a shield (30%) and 61–100 a CT item (40%); the jindeng
				// and CT counts are also written to PlayerPrefs.
				int BXdaoju=Random.Range(1,101);
				if(BXdaoju<=30)
			{
					daojushiyong.JDnum++;
					GameObject jindeng=(GameObject)Instantiate(daojuAnimation.daojuhuodeAnimation[1],daojuAnimation.daojuhuodeAnimation[1].transform.position,daojuAnimation.daojuhuodeAnimation[1].transform.rotation);
					jindeng.transform.parent=goldfather.transform;
					PlayerPrefs.SetInt("jindengnum",daojushiyong.JDnum);
			}else if(BXdaoju>30&BXdaoju<=60)
			{daojushiyong.sheldnum++;
				GameObject shelds=(GameObject)Instantiate(daojuAnimation.daojuhuodeAnimation[2],daojuAnimation.daojuhuodeAnimation[1].transform.position,daojuAnimation.daojuhuodeAnimation[1].transform.rotation);
				
				shelds.transform.parent=goldfather.transform;
				
			}else if(BXdaoju>60)
			{
					GameObject citie=(GameObject)Instantiate(daojuAnimation.daojuhuodeAnimation[0],daojuAnimation.daojuhuodeAnimation[1].transform.position,daojuAnimation.daojuhuodeAnimation[1].transform.rotation);
					citie.transform.parent=goldfather.transform;
					daojushiyong.CTnum++;
					PlayerPrefs.SetInt("CTnum",daojushiyong.CTnum);
				
			}
			// The chest is destroyed whichever item it gave.
			Destroy(other.collider.gameObject);
		}
		
		
		}else {
			
		}
		
		
	}
	
	void OnCollisionEnter(Collision coll)
	{
		if(istart==true)
		{
			// drive sets tags to null during boost, so no NPC matches here and crashes in boost
			// cost nothing.
			if(coll.gameObject.tag==tags)
			{	
				Soundctrl.coll.Play();
				// Strips the NPC's mesh and wheel colliders, and does so even while a shield is
				// active.
				Destroy(coll.gameObject.GetComponentInChildren<MeshCollider>());
				Destroy(coll.gameObject.GetComponentInChildren<WheelCollider>());

				// Without a shield the crash starts the gold drain, vibrates the device, starts
				// the camera shake and shows a minus-gold popup copied from goldarr[11].
				if(coll.gameObject.tag=="npc"&!daojushiyong.IsShled)
				{
					IsCollNpc=true;
					CollnpcNUm++;
					Handheld.Vibrate();
					IsCamerashake=true;
					GameObject col=(GameObject)Instantiate(effect[7],transform.position,effect[7].transform.rotation);
					col.transform.parent=gameObject.transform;
					GameObject minus500gold=(GameObject)Instantiate(goldarr[11]);
					minus500gold.transform.parent=goldfather.transform;
					minus500gold.transform.position=Vector3.zero;
					minus500gold.transform.localScale=new Vector3(0.1957302f,0.05117058f,0);
					GameObject collgold=(GameObject)Instantiate(effect[3]);
					// The collgold effect is parented to the HUD panel only while lives remain.
					if(carshuxing.lifes>0)
					{   
						collgold.transform.parent=GameObject.Find("/UI Root (3D)/Camera/Panel").transform;
					}
					
					
				}
			}
		}
	}
	/// <summary>
	/// Called once per drive step. For one crash the target is 500: goldstaken goes 20, 40 … 480
	/// with 20 deducted at each step (480 in all), then at 500 nothing is deducted and all counters
	/// reset. A second crash during the drain raises the target to 1000.
	/// </summary>
	void Goldmathf()
	{
		if(IsCollNpc)
		{
			goldstaken+=20;
			if(goldstaken<CollNpc(CollnpcNUm))
			{
				golds-=20;
			}
			if(goldstaken>=CollNpc(CollnpcNUm))
			{
				IsCollNpc=false;
				CollnpcNUm=0;
				goldstaken=0;
			}
		}
	}
	/// <summary>
	/// Casts one ray left from the rear-left wheel and one right from the rear-right wheel, both
	/// moved forward by sp and up by height; these are the red and green rays drawn in
	/// OnDrawGizmos. An NPC that is hit is destroyed through its rigidbody and counted toward
	/// boost.
	/// </summary>
	void hitobj()
	{
		RaycastHit hitleft;
		//射线检测左边
		if(Physics.Raycast(wheelRL.transform.position + wheelRL.transform.forward*sp + wheelRL.transform.up* height , -wheelRL.transform.right, out hitleft))
		{
			if (hitleft.collider.gameObject.tag == "npc")
			{
				Destroy(hitleft.rigidbody.gameObject);
				UIvalue.npccars++;
				// Boost ends only when the count is still at least 50 and five seconds of boost
				// have passed. The counter, rigidbody constraints, NPC tag and effects 4 and 5 are
				// then put back to normal.
				if(UIvalue.npccars>=50&JSchixuTIME>=5)
				{  
					
					UIvalue.npccars=0;
					rigidbody.constraints=RigidbodyConstraints.None;
					JSchixuTIME=0;
					tags="npc";
					effect[4].SetActive(false);
					effect[5].SetActive(false);
				}
			}
			
		}	
		RaycastHit hitright;
		//检测右边
		if(Physics.Raycast(wheelRR.transform.position + wheelRL.transform.forward*sp + wheelRR.transform.up*height, wheelRR.transform.right, out hitright))
		{
			if (hitright.collider.gameObject.tag == "npc")
			{
				Destroy(hitright.rigidbody.gameObject);
				UIvalue.npccars++;
				if(UIvalue.npccars>=50&JSchixuTIME>=5)
				{   
					
					UIvalue.npccars=0;
					rigidbody.constraints=RigidbodyConstraints.None;
					JSchixuTIME=0;
					tags="npc";
					effect[4].SetActive(false);
					effect[5].SetActive(false);
				}
			}
			
		}	
		
		RaycastHit hitroad;
		
		// Records the current map piece as the parent of whatever collider the downward ray from
		// the centre of mass hits.
		if(Physics.Raycast(masscenter.transform.position,-masscenter.transform.up*0.5f,out hitroad))
		{
			currentmap=hitroad.collider.gameObject.transform.parent.gameObject;
			
			test=currentmap;


		
		}else 
		{
		}
		
	}

	
	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawRay(wheelRL.transform.position + wheelRL.transform.forward*sp +wheelRL.transform.up*height , -wheelRL.transform.right);
		
		Gizmos.color = Color.green;
		Gizmos.DrawRay(wheelRR.transform.position + wheelRL.transform.forward*sp +wheelRR.transform.up*height , wheelRR.transform.right);
		Gizmos.DrawRay(masscenter.transform.position,-masscenter.transform.up*0.5f);
		
	}
	/// <summary>
	/// Each cumulative-distance window is half a unit wide (one unit for run distance), and every
	/// call made inside a window pays out again. At leijidistance 10000.2, each call spawns
	/// goldarr[1] at the achievement point and adds 500.
	/// </summary>
	void distancechengjiu()
	{
		if(glv.leijidistance>=10000 &(glv.leijidistance<10000.5f))
		{
			chengjiugold=(GameObject)Instantiate(goldarr[1]);
			chengjiugold.transform.parent=chengjiufather.transform;
			chengjiugold.transform.position=chengjiubothpoint.position;
			chengjiugold.transform.localRotation=chengjiubothpoint.localRotation;
			
			chengjiugold.transform.localScale=new Vector3(30,34.1f,1);
			golds+=500;
		}
		if(glv.leijidistance>=20000 &(glv.leijidistance<20000.5f))
		{
			chengjiugold=(GameObject)Instantiate(goldarr[2]);
			chengjiugold.transform.parent=chengjiufather.transform;
			chengjiugold.transform.position=chengjiubothpoint.position;
			chengjiugold.transform.localRotation=chengjiubothpoint.localRotation;
			chengjiugold.transform.localScale=new Vector3(30,34.1f,1);
			golds+=1000;
		}
		if(glv.leijidistance>=50000 &(glv.leijidistance<50000.5f))
		{
			chengjiugold=(GameObject)Instantiate(goldarr[3]);
			chengjiugold.transform.parent=chengjiufather.transform;
			chengjiugold.transform.position=chengjiubothpoint.position;
			chengjiugold.transform.localRotation=chengjiubothpoint.localRotation;
			chengjiugold.transform.localScale=new Vector3(30,34.1f,1);
			golds+=2000;
		}
		if(glv.leijidistance>=100000 &(glv.leijidistance<100000.5f))
		{
			chengjiugold=(GameObject)Instantiate(goldarr[4]);
			chengjiugold.transform.parent=chengjiufather.transform;
			chengjiugold.transform.position=chengjiubothpoint.position;
			chengjiugold.transform.localRotation=chengjiubothpoint.localRotation;
			chengjiugold.transform.localScale=new Vector3(30,34.1f,1);
			golds+=5000;
		}
		if(glv.leijidistance>=200000 &(glv.leijidistance<200000.5f))
		{
			chengjiugold=(GameObject)Instantiate(goldarr[5]);
			chengjiugold.transform.parent=chengjiufather.transform;
			chengjiugold.transform.position=chengjiubothpoint.position;
			chengjiugold.transform.localRotation=chengjiubothpoint.localRotation;
			chengjiugold.transform.localScale=new Vector3(30,34.1f,1);
			golds+=10000;
		}
		if(glv.leijidistance>=5000000 &(glv.leijidistance<5000000.5f))
		{
			chengjiugold=(GameObject)Instantiate(goldarr[6]);
			chengjiugold.transform.parent=chengjiufather.transform;
			chengjiugold.transform.position=chengjiubothpoint.position;
			chengjiugold.transform.localRotation=chengjiubothpoint.localRotation;
			chengjiugold.transform.localScale=new Vector3(30,34.1f,1);
			golds+=200000;
		}
		if(UIvalue.distancevalue>=2000 &(UIvalue.distancevalue<2001))
		{
			chengjiugold=(GameObject)Instantiate(goldarr[7]);
			chengjiugold.transform.parent=chengjiufather.transform;
			chengjiugold.transform.position=chengjiubothpoint.position;
			chengjiugold.transform.localRotation=chengjiubothpoint.localRotation;
			chengjiugold.transform.localScale=new Vector3(30,34.1f,1);
			golds+=1000;
		}
		if(UIvalue.distancevalue>=5000 &(UIvalue.distancevalue<5001))
		{
			chengjiugold=(GameObject)Instantiate(goldarr[8]);
			chengjiugold.transform.parent=chengjiufather.transform;
			chengjiugold.transform.position=chengjiubothpoint.position;
			chengjiugold.transform.localRotation=chengjiubothpoint.localRotation;
			chengjiugold.transform.localScale=new Vector3(30,34.1f,1);
			golds+=2000;
		}
		if(UIvalue.distancevalue>=10000 &(UIvalue.distancevalue<10001))
		{
			chengjiugold=(GameObject)Instantiate(goldarr[9]);
			chengjiugold.transform.parent=chengjiufather.transform;
			chengjiugold.transform.position=chengjiubothpoint.position;
			chengjiugold.transform.localRotation=chengjiubothpoint.localRotation;
			chengjiugold.transform.localScale=new Vector3(30,34.1f,1);
			golds+=5000;
		}
		if(UIvalue.distancevalue>=30000 &(UIvalue.distancevalue<30001))
		{
			chengjiugold=(GameObject)Instantiate(goldarr[10]);
			chengjiugold.transform.parent=chengjiufather.transform;
			chengjiugold.transform.position=chengjiubothpoint.position;
			chengjiugold.transform.localRotation=chengjiubothpoint.localRotation;
			chengjiugold.transform.localScale=new Vector3(30,34.1f,1);
			golds+=10000;
		}
		
	}

	IEnumerator drive()
	{
		// Each coroutine's step runs three seconds after the frame that started it.
		yield return new WaitForSeconds(3f);
		istart=true;
		if(istart)
		{
			// Normal driving applies a constant forward acceleration of 30. Drag is 1.5 above
			// forcedrag forward speed and 0 below it, which holds speed near that threshold.
			if(UIvalue.npccars<50)
			{
				transform.GetComponent<Rigidbody>().AddForce(masscenter.transform.forward*30,ForceMode.Acceleration); 
				if(transform.GetComponent<Rigidbody>().velocity.z>forcedrag)
				{   
					GetComponent<Rigidbody>().drag=1.5f;
				}else{
					GetComponent<Rigidbody>().drag=0;
				}
			}
			hitobj();
			Goldmathf();
			wheelrpm=wheelRR.rpm;
			// keytest chooses keyboard steering; otherwise the accelerometer's x tilt steers.
			if(keytest)
			{
				// The rotation is set outright, not added to. With changelevel_control 30 and an
				// axis value of 0.5, the car's yaw becomes 15 degrees.
				transform.rotation=Quaternion.Euler(Vector3.up*changelevel_control*Input.GetAxis("Horizontal"));
				// The skid sound starts at an axis of ±0.5 or beyond and pauses for any value from
				// -0.5 to 0.2. Between 0.2 and 0.5 no branch runs, so the sound keeps its current
				// state.
				if(Input.GetAxis("Horizontal")>=0.5f)
				{
					if(!Soundctrl.breakcar.isPlaying)
					{
						Soundctrl.breakcar.Play();
					}
					
				}else if(Input.GetAxis("Horizontal")<=-0.5f)
				{
					if(!Soundctrl.breakcar.isPlaying)
					{
						Soundctrl.breakcar.Play();
					}
					
				}else  if(Input.GetAxis("Horizontal")<=0.2f)
				{
					Soundctrl.breakcar.Pause();
				}
			}else 
			{
				transform.rotation=Quaternion.Euler(Vector3.up*changelevel_control*Input.acceleration.x);
				// Tilt uses ±0.3 to start the skid sound and brake trails and 0.1 to stop them;
				// the trails switch off only while golds is positive.
				if(Input.acceleration.x>=0.3f)
				{
					if(!Soundctrl.breakcar.isPlaying)
					{
						Soundctrl.breakcar.Play();
					}
					GameObject.FindWithTag("players").GetComponent<PlayercarRun>().TRbrake1.enabled=true;
					GameObject.FindWithTag("players").GetComponent<PlayercarRun>().TRbrake2.enabled=true;
				}else if(Input.acceleration.x<=-0.3f)
				{
					if(!Soundctrl.breakcar.isPlaying)
					{
						Soundctrl.breakcar.Play();
					}
					
					
					GameObject.FindWithTag("players").GetComponent<PlayercarRun>().TRbrake1.enabled=true;
					GameObject.FindWithTag("players").GetComponent<PlayercarRun>().TRbrake2.enabled=true;
				}else  if(Input.acceleration.x<=0.1f)
				{
					
					
					Soundctrl.breakcar.Pause();
					
					if(golds>0)
					{
						GameObject.FindWithTag("players").GetComponent<PlayercarRun>().TRbrake1.enabled=false;
						GameObject.FindWithTag("players").GetComponent<PlayercarRun>().TRbrake2.enabled=false;
					}
					
					
				}
			}
			
			if(!istart)
			{
				wheelRR.brakeTorque=500;
				wheelRL.brakeTorque=500;
			}
			// In boost, each step adds to JSchixuTIME, accelerates at 50, freezes vertical
			// position and removes drag. It also clears tags so NPC collisions are ignored, and
			// shows effects 4 and 5.
			if(UIvalue.npccars>=50f)
			{
				JSchixuTIME+=Time.deltaTime;
				transform.GetComponent<Rigidbody>().AddForce(masscenter.transform.forward*50,ForceMode.Acceleration); 
				rigidbody.constraints=RigidbodyConstraints.FreezePositionY;
				rigidbody.drag=0f;
				tags=null;
				effect[4].SetActive(true);
				effect[5].SetActive(true);
			}
			// Engine pitch is forward speed divided by forcedrag, capped at 1.3. With forcedrag
			// 34.1, a speed of 34.1 gives pitch 1.
			transform.GetComponent<AudioSource>().pitch=transform.rigidbody.velocity.z/forcedrag;
			
			if(transform.GetComponent<AudioSource>().pitch>=1.3f)
			{
				transform.GetComponent<AudioSource>().pitch=1.3f;
			}
			// Effect 6 is shown exactly while the jindeng flag is set.
			if(daojushiyong.jindengIS==true)
			{
				effect[6].SetActive(true);
			}else
			{
				effect[6].SetActive(false);
			}
			
		}
		// Below zero gold the car gets drag 1.5 and only a small forward force; the side raycasts
		// still remove NPCs.
		if(golds<0)
		{
			transform.rigidbody.drag=1.5f;
			transform.GetComponent<Rigidbody>().AddForce(masscenter.transform.forward*10,ForceMode.Force);
			hitobj();
		}
		if(Soundctrl.breakcar.isPlaying&!istart)
		{
			Soundctrl.breakcar.Pause();
		}
		// The shake adds a sine of amplitude 0.1 at 25 radians per second to two off-diagonal
		// projection terms. Once more than one second has accumulated, those terms are set to zero
		// and the shake stops.
		if(IsCamerashake==true)
		{
			shaketime+=Time.deltaTime;
			Matrix4x4 p = originalProjection;
			p.m01+=Mathf.Sin(Time.time*25)*0.1f;
			
			p.m10+=Mathf.Sin(Time.time*25)*0.1f;
			firstcamera.projectionMatrix=p;
			if(shaketime>1f)
			{  
				p.m01=0;
				p.m10=0;
				firstcamera.projectionMatrix=p;
				shaketime=0;
				IsCamerashake=false;
			}
		}
		
		print(originalProjection.m10);
	}
	/// <summary>
	/// Gold to drain for num crashes, at 500 each.
	/// </summary>
	int CollNpc(int num)
	{
		return 500*num;
	}

}
