/*
 * Scrolls this object upward at 20 units per second in local space.
 */
using UnityEngine;

public class CreditPan : MonoBehaviour {


	void Start () {
		
	}
	

	void Update () {

        transform.Translate(Vector3.up * 20 * Time.deltaTime);
		
	}
}
