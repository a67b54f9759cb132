using UnityEngine;

/// <summary>
/// Copies the local rotation of the given wheel onto this object every frame.
/// </summary>
public class TireRotation : MonoBehaviour
{

    public Transform wheel;


    // Update is called once per frame
    void Update()
    {
        transform.localEulerAngles = wheel.transform.localEulerAngles;
    }
}
