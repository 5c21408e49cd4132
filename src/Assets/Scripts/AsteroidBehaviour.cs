/*
 * Breaks a large asteroid into four smaller ones plus an explosion effect, then removes it. Split
 * is the entry point, called by Bullet on a hit. It uses NewAsteroid for each fragment and
 * NewExplosion for the effect, and every spawned object gets its own Destroy timer.
 */
using UnityEngine;

public class AsteroidBehaviour : MonoBehaviour
{
    private float splitForce = 0.5f;
    public Transform splitPoint;
    public Transform secondSplitPoint;
    public Transform thirdSplitPoint;
    public Transform fourthSplitPoint;
    public GameObject smallAsteroidPrefab;
    public GameObject splosionPrefab;
    public int decayTimeSeconds = 1;
    public int asteroidDecayTime = 30;
    /// <summary>
    /// Set on the first Split so that a repeat call before the object is gone spawns no more
    /// fragments.
    /// </summary>
    public bool dest = false;
   

    public void Split()
    {
        if (dest == false)
        {
            dest = true;

            // Integer Random.Range excludes the maximum, so rot turns -180..-1 degrees and rotTwo
            // turns 0..179 degrees. This sends the two fragment pairs off to opposite sides of the
            // parent's heading.
            Quaternion rot = Quaternion.Euler(0, 0, UnityEngine.Random.Range(-180, 0));
            Quaternion rotTwo = Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 180));

            Quaternion rotation = rot * transform.rotation;
            Quaternion rotationTwo = rotTwo * transform.rotation;

            NewAsteroid(splitPoint.position, rotation);
            NewAsteroid(secondSplitPoint.position, rotationTwo);
            NewAsteroid(thirdSplitPoint.position, rotation);
            NewAsteroid(fourthSplitPoint.position, rotationTwo);

            NewExplosion(splitPoint.position, rotation);


        }

        Destroy(gameObject);

    }

    public void NewAsteroid(Vector3 position, Quaternion rotation)
    {
        GameObject obj = Instantiate(smallAsteroidPrefab, position, rotation);
        Rigidbody2D rb = obj.GetComponent<Rigidbody2D>();

        // The impulse is along the fragment's own up axis, so the spawn rotation sets its
        // direction of travel.
        rb.AddForce(obj.transform.up * splitForce, ForceMode2D.Impulse);
        
        Destroy(obj, asteroidDecayTime);

    }

    public void NewExplosion(Vector3 position, Quaternion rotation)
    {

        GameObject splosionObj = Instantiate(splosionPrefab, position, rotation);
        Destroy(splosionObj, decayTimeSeconds);
    }

   


  

   


}
