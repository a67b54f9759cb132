/*
 * One second of scaled time after a BusBase collider enters this trigger, calls
 * UIHandler.GameFail; each entry starts its own delayed call.
 */
using UnityEngine;
using System.Collections;

public class Water_LevelFail : MonoBehaviour
{
    public UIHandler uIHandler;
    void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("BusBase"))
        {
            StartCoroutine(LevelFail());
        }
    }
    IEnumerator LevelFail()
    {
        yield return new WaitForSeconds(1);
        uIHandler.GameFail();
    }
}
