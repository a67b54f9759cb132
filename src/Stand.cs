/*
 * Bus stop trigger: while a BusBase collider stays inside, a parking image fills at 0.5 per
 * second, so parking takes two seconds, and leaving early resets the fill. Once parked, the stop
 * turns off its mesh, collider and guide arrow and makes the bus rigidbody kinematic. A pickup
 * stand tells its sibling passengers to walk through SendMessage, while a destination stand
 * activates them one by one and then reports completion to UIHandler. The parent's first child is
 * skipped and the rest are treated as passengers; child 0 of this object is the arrow.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Stand : MonoBehaviour
{
    public UIHandler uiHandler;
    public Image parkingImage;

    public bool isDestinationStand;
    MeshRenderer stopMesh;
    Collider stopCollider;
    GameObject guidingArrow;

    bool isInParking;
    /// <summary>
    /// Once set, Update does no more work and the trigger handlers ignore the bus, so parking
    /// completes a single time.
    /// </summary>
    bool isParked;
    float fillingSpeed;

    Transform parent;

    // Use this for initialization
    void Start()
    {
        stopMesh = GetComponent<MeshRenderer>();
        stopCollider = GetComponent<BoxCollider>();
        guidingArrow = transform.GetChild(0).gameObject;
        parent = transform.parent;
        fillingSpeed = 0.5f;
    }
    // Update is called once per frame
    void Update()
    {
        if (isInParking && !isParked)
        {

            // At 60 fps, each frame adds about 0.0083, so the image fills after about 120 frames.
            parkingImage.fillAmount += Time.deltaTime * fillingSpeed;
            if (parkingImage.fillAmount >= 1)
            {
                isParked = true;
            }

            if (isParked)
            {
                HideParkingImage();
                stopMesh.enabled = false;
                stopCollider.enabled = false;
                guidingArrow.SetActive(false);
                // Finds the bus by its "Bus" tag and freezes its physics while the passengers
                // move.
                GameObject.FindGameObjectWithTag("Bus").GetComponent<Rigidbody>().isKinematic = true;
                if (!isDestinationStand)
                {
                    // Looping to childCount - 1 with index i + 1 visits children 1 onward; with 5
                    // children, children 1 to 4 get StartWalking.
                    for (int i = 0; i < parent.childCount - 1; i++)
                    {
                        parent.GetChild(i + 1).gameObject.SendMessage("StartWalking");
                    }
                }
                else
                {
                    // Starts a single time because isParked now blocks this branch.
                    StartCoroutine(DestinationPeopleActive());
                }
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (!isParked)
        {
            if (other.tag.Equals("BusBase"))
            {
                isInParking = true;
                parkingImage.gameObject.SetActive(true);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (!isParked)
        {
            if (other.tag.Equals("BusBase"))
            {
                isInParking = false;
                // Resetting the fill to 0 means re-entering the stop starts the two seconds over.
                HideParkingImage();
            }
        }
    }

    void HideParkingImage()
    {
        parkingImage.gameObject.SetActive(false);
        parkingImage.fillAmount = 0;
    }

    IEnumerator DestinationPeopleActive()
    {
        for (int i = 0; i < parent.childCount - 1; i++)
        {
            parent.GetChild(i + 1).gameObject.SetActive(true);
            parent.GetChild(i + 1).gameObject.SendMessage("StartWalking");
            // The wait is in scaled time; with 4 passengers, completion follows about 1.2 seconds
            // after parking.
            yield return new WaitForSeconds(0.05f);
        }
        yield return new WaitForSeconds(1f);
        LevelCompleted();
    }

    void LevelCompleted()
    {
        uiHandler.GameComplete();
    }

}
