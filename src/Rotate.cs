using UnityEngine;

/// <summary>
/// Spins the object about its Y axis at speed times 90 degrees a second.
/// </summary>
public class Rotate : MonoBehaviour
{
    public float speed;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(0, 90, 0) * Time.deltaTime * speed);
    }
}
