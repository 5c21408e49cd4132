/*
 * Turns compass each frame so its forward axis points at station, with world z as up.
 */
using UnityEngine;

public class CompassLookat : MonoBehaviour {

    public Transform compass;
    public Transform station;

	
	void Update () {

        compass.transform.LookAt(station, Vector3.forward);
	}
}
