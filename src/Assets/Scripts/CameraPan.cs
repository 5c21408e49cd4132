/*
 * Drifts this object right at 0.5 units per second along its local x axis.
 */
using UnityEngine;

public class CameraPan : MonoBehaviour {


	void Update () {
        transform.Translate(Vector3.right * 0.5f * Time.deltaTime);
	}



}
