/*
 * Switches FrontTerminalProps each time a BusBase collider enters: isOut flips from its inspector
 * value, and the props are shown when it becomes true and hidden when it becomes false.
 */
using UnityEngine;

public class TriggerSheetScript : MonoBehaviour
{
    public GameObject FrontTerminalProps;
    public bool isOut;
    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("BusBase"))
        {
            isOut = !isOut;
            if (isOut)
                FrontTerminalProps.SetActive(true);
            else 
                FrontTerminalProps.SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
