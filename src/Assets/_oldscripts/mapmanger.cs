/*
 * Builds an endless track. Start places the first map piece with two gold groups and starts
 * repeating timers for treasure boxes and skybox changes. Each frame, Update tops up AI cars ahead
 * of the player and pushes npc cars sideways while daojushiyong.jindengIS is set. When the player
 * car comes within 200 units of the object tagged "instantiatepoint", it spawns a new map piece
 * 500 units past the last one, with three random gold groups parented to it. The previous piece is
 * destroyed once PlayercarRun.currentmap stops referring to it.
 */
using UnityEngine;
using System.Collections.Generic;
public class mapmanger : MonoBehaviour {
    public GameObject[] maps;
    public GameObject[] goldgroup;
    public GameObject[] goldbothposition;
    public GameObject[] AIcargroup;
    public List<AIcar> Havedcar;
    public GameObject cars;
    public GameObject points;
    public float distancedezeng = 500f;
    /// <summary>
    /// Set to 500 on every spawn; it is the z step between consecutive map pieces.
    /// </summary>
    public static float oldmap=0;
    public GameObject olds;
    public GameObject news;
    /// <summary>
    /// Index of the last spawned map. It is static, so it is shared across instances.
    /// </summary>
    static int num = 0;
    /// <summary>
    /// Grows by 500 per spawn and is added to the marker z positions. After the second spawn, for
    /// example, the gold sits 1000 units past the goldbothposition markers.
    /// </summary>
    float golddistance = 0;

    public GameObject effect_jiasu;
    public GameObject baoxiang;
     
    /// <summary>
    /// Upper bound for AI cars. It rises by one with each new map piece and is clamped in carboth.
    /// </summary>
    public int AIcarbothnum = 2;
    public GameObject[] daojuhuodeAnimation;

    public static float aibothtime = 1f;

    public Material[] SkyMaterial;

	// Use this for initialization
	void Awake () {
        
	}
	void Start () {
        news = (GameObject)Instantiate(maps[0], Vector3.zero, Quaternion.identity);

        Havedcar = new List<AIcar>();
        // Integer Random.Range excludes its upper bound, so this gives 0 to 2; goldgroup needs at
        // least three entries.
        int randomgold = UnityEngine.Random.Range(0, 3);
        GameObject gold1 = (GameObject)Instantiate(goldgroup[randomgold], goldbothposition[0].transform.position, goldgroup[randomgold].transform.rotation);
        GameObject gold1b = (GameObject)Instantiate(goldgroup[randomgold], goldbothposition[1].transform.position, goldgroup[randomgold].transform.rotation);
        gold1.transform.parent = news.transform;
        gold1b.transform.parent = news.transform;

        cars = GameObject.FindWithTag("players");
        effect_jiasu.transform.parent = cars.transform;

        // Boxshow first runs after 1 s and then every 20 s; SkyMaterialShow runs every 25 s.
        InvokeRepeating("Boxshow", 1.0f, 20.0f);

        InvokeRepeating("SkyMaterialShow", 25.0f, 25.0f);
    }
	
	// Update is called once per frame
	void Update () {

        carboth();

        AIjindengEvent();
        // Looked up every frame because the current point is destroyed at each map spawn.
        points = GameObject.FindWithTag("instantiatepoint");

        
            //随机 地图

            if (Vector3.Distance(cars.transform.position, points.transform.position) < 200)
            {
                int randommap = UnityEngine.Random.Range(0, 3);
                // A roll equal to the last map spawns nothing this frame; the re-rolled value is
                // not used, and the check runs again next frame while the car is still in range.
                if (num == randommap)
                {
                    randommap = UnityEngine.Random.Range(0, 3);
                }
                else
                {
                    olds = news;
                    oldmap = 500;
                    golddistance += 500;

                    Destroy(points);


                    // For example, with the old piece at z 500, the new one goes to z 1000.
                    news = (GameObject)Instantiate(maps[randommap], new Vector3(0f, 0f, olds.transform.position.z + oldmap), Quaternion.identity);



                    int randomgold = UnityEngine.Random.Range(0, 3);
                    int randomgold2 = UnityEngine.Random.Range(0, 3);
                    int randomgold3 = UnityEngine.Random.Range(0, 3);

                    GameObject gold1 = (GameObject)Instantiate(goldgroup[randomgold], new Vector3(0f, 0f, goldbothposition[0].transform.position.z + golddistance), goldgroup[randomgold].transform.rotation);
                    GameObject gold2 = (GameObject)Instantiate(goldgroup[randomgold2], new Vector3(0f, 0f, goldbothposition[1].transform.position.z + golddistance), goldgroup[randomgold2].transform.rotation);
                    GameObject gold3 = (GameObject)Instantiate(goldgroup[randomgold3], new Vector3(0f, 0f, goldbothposition[2].transform.position.z + golddistance), goldgroup[randomgold3].transform.rotation);
                    gold1.transform.parent = news.transform;
                    gold2.transform.parent = news.transform;
                    gold3.transform.parent = news.transform;


                    num = randommap;
                 //开始产生对方车辆AI
                    AIcarbothnum++;
                }
            }
            if (olds != null)
            {
                if(PlayercarRun.currentmap!=olds)
                {
                    Destroy(olds, 1f);
                }
            }
     
    }


    
    /// <summary>
    /// Rebuilds the list each frame. It clamps the cap to 5 while the player has gold, or to 2
    /// otherwise. It collects up to cap+1 AIcar components from npc-tagged objects and spawns one
    /// more car if the count is at or below the cap. With a cap of 2 and two cars present, a third
    /// spawns; with three cars present, none spawns. The spawn lands 250 units ahead of the player
    /// at a random x from -7 to 6.
    /// </summary>
    void carboth()
    {
        Havedcar.Clear();
        if (PlayercarRun.golds > 0)
        {
            if (AIcarbothnum >= 5)
            {
                AIcarbothnum = 5;
            }
        }
        else if (PlayercarRun.golds <= 0)
        {
            if (AIcarbothnum >= 2)
            {
                AIcarbothnum = 2;
            }
        }
        GameObject[] npc = GameObject.FindGameObjectsWithTag("npc");
        foreach (GameObject cars in npc)
        {
            AIcar aicar = cars.GetComponent<AIcar>();
            if (aicar != null && Havedcar.Count <= AIcarbothnum)
            {
                Havedcar.Add(aicar);

            }
        }

        if (Havedcar.Count <= AIcarbothnum)
        {
            int aicarrandom = UnityEngine.Random.Range(0, 5);//0,5

            int position = UnityEngine.Random.Range(-7, 7);
            Instantiate(AIcargroup[aicarrandom], new Vector3(position, cars.transform.position.y + 1f, cars.transform.position.z + 250), Quaternion.identity);
        }
    }
    /// <summary>
    /// Moves each npc car away from x = 0 by one unit per second along its own right axis; a car
    /// exactly at 0 does not move.
    /// </summary>
    void AIjindengEvent()
    {
        if (daojushiyong.jindengIS)
        {
            GameObject[] npc = GameObject.FindGameObjectsWithTag("npc");
            foreach (GameObject cars in npc)
            {
                AIcar aicar = cars.GetComponent<AIcar>();
                if (aicar != null)
                {
                    if (aicar.transform.position.x < 0f)
                    { //left
                        aicar.transform.Translate(-Vector3.right * Time.deltaTime);
                    }
                    if (aicar.transform.position.x > 0f)
                    { //right
                        aicar.transform.Translate(Vector3.right * Time.deltaTime);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 宝箱出现
    /// </summary>
    void Boxshow()
    {
        // Places a chest 150 units ahead of the player once UIvalue.distancevalue exceeds 1000.
        if (PlayercarRun.golds >= 0 && UIvalue.distancevalue > 1000)
        {
            Instantiate(baoxiang, new Vector3(cars.transform.position.x, cars.transform.position.y + 0.2f, cars.transform.position.z + 150), baoxiang.transform.rotation);
        }
    }
    /// <summary>
    /// Picks one of four materials at random; if its name matches the current skybox, the tick ends
    /// with no change.
    /// </summary>
    void SkyMaterialShow()
    {
        int index = UnityEngine.Random.Range(0, 4);
        if (RenderSettings.skybox.name == SkyMaterial[index].name)
        {
            return;
        }
        RenderSettings.skybox = SkyMaterial[index];
    }
}
