/*
 * Snaps camTransform onto playerTransform every frame, z included.
 */
using UnityEngine;

public class CameraRig : MonoBehaviour
{

    public Transform camTransform;
    public Transform playerTransform;

    void Update()
    {
        camTransform.position = playerTransform.position;

    }
}
