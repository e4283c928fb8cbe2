/*
 * Picks a car by casting a ray from starthitpos each frame, limited by raylength and the layer
 * mask. A hit collider tagged car1 to car5 stores the matching playcars entry in the static
 * selectedcar. It also activates only the matching listcar entry and records the 1-based number in
 * carsnum. OnDrawGizmos draws the same ray in red in the editor.
 */
using UnityEngine;

public class rayhitselect : MonoBehaviour
{

    public GameObject currentcar;
    public GameObject starthitpos;
    /// <summary>
    /// A mask value of 1 covers only layer 0.
    /// </summary>
    public LayerMask layer = 1;
    public float raylength;
    public static GameObject selectedcar;
    /// <summary>
    /// Both arrays need at least five entries; tag carN maps to index N-1.
    /// </summary>
    public GameObject[] listcar;
    public GameObject[] playcars;
    RaycastHit hit;
    public GameObject nextbutton;
    public GameObject Unlockbutton;
    public GameObject locktextrue;
    /// <summary>
    /// Holds 1 to 5 after a tagged hit and stays 0 until then; it is static, so it keeps its value
    /// across instances.
    /// </summary>
    public static int carsnum = 0;
    public GameObject center;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
       
        // When the ray hits nothing, the previous selection and active listcar entry stay as they
        // were.
        if(Physics.Raycast(starthitpos.transform.position,starthitpos.transform.forward,out hit, raylength,layer) )
        {
            // Set for any hit, including colliders with none of the car tags.
            currentcar = hit.collider.gameObject;
            if (hit.collider.gameObject.tag == "car1")
            {
                selectedcar = playcars[0];
                listcar[0].SetActive(true);

                listcar[1].SetActive(false);
                listcar[2].SetActive(false);
                listcar[3].SetActive(false);
                listcar[4].SetActive(false);
                carsnum = 1;
            }
            if (hit.collider.gameObject.tag == "car2")
            {
                selectedcar = playcars[1];
                listcar[0].SetActive(false);

                listcar[1].SetActive(true);
                listcar[2].SetActive(false);
                listcar[3].SetActive(false);
                listcar[4].SetActive(false);
                carsnum = 2;
            }
            if (hit.collider.gameObject.tag == "car3")
            {
                selectedcar = playcars[2];
                listcar[0].SetActive(false);
                listcar[1].SetActive(false);

                listcar[2].SetActive(true);
                listcar[3].SetActive(false);
                listcar[4].SetActive(false);
                carsnum = 3;
            }
            if (hit.collider.gameObject.tag == "car4")
            {
                selectedcar = playcars[3];
                listcar[0].SetActive(false);
                listcar[1].SetActive(false);
                listcar[2].SetActive(false);

                listcar[3].SetActive(true);
                listcar[4].SetActive(false);
                carsnum = 4;
            }
            if (hit.collider.gameObject.tag == "car5")
            {
                selectedcar = playcars[4];
                listcar[0].SetActive(false);
                listcar[1].SetActive(false);
                listcar[2].SetActive(false);
                listcar[3].SetActive(false);

                listcar[4].SetActive(true);
                carsnum = 5;

            }
            else return;
        }
    }
    /// <summary>
    /// Uses the same origin, direction and length as the raycast, so the drawn line shows exactly
    /// what is probed.
    /// </summary>
    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawRay(this.starthitpos.transform.position,  this.starthitpos.transform.forward * raylength);
    }
}
