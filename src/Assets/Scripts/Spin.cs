/*
 * Rotates this object about its z axis at speedMod degrees per second.
 */
using UnityEngine;

public class Spin : MonoBehaviour {

    public float speedMod;

    private void Start()
    {
       
    }


    void Update () {
        transform.Rotate(Vector3.forward * Time.deltaTime * speedMod);
	}

}
