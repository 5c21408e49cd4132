using UnityEngine;


public class cutscenepan: MonoBehaviour
{

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Moves one unit per second along the object's local up axis, whatever the frame rate.
        transform.Translate(Vector3.up * 1 * Time.deltaTime);
    }
}
