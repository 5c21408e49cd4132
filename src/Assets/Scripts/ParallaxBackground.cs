/*
 * Moves this layer by a fraction of the camera's movement each frame, in LateUpdate so the camera
 * has already moved. With a multiplier of 0.5, a camera step of 2 units right shifts the layer 1
 * unit right.
 */
using UnityEngine;

public class ParallaxBackground : MonoBehaviour
{
    public float parallaxEffectMultiplier;
    public Transform cameraTransform;

    public Vector3 lastCameraPosition;




    private void Start()
    {
        lastCameraPosition = cameraTransform.position;
    }


    private void LateUpdate()
    {
        Vector3 deltaMovement = cameraTransform.position - lastCameraPosition;
        transform.position += deltaMovement * parallaxEffectMultiplier;
        lastCameraPosition = cameraTransform.position;
    }
}
