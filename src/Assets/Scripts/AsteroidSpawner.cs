/*
 * Spawns a copy of spawnedObj at this transform on a fixed timer. Each copy gets a random spin, a
 * size of 1 to 1.5 times this object's scale, a set launch velocity and a lifetime.
 */
using UnityEngine;

public class AsteroidSpawner : MonoBehaviour {

    public GameObject spawnedObj;
    [Range(1,5)]
    public int offset = 3;
    [Range(1, 60)]
    public int frequencySeconds = 5;
    [Range(0.01f, 50f)]
    public float objectForce = 1.0f;
    [Range(30, 240)]
    public int decayTimeSeconds = 60;


    void Start () {
        // The first Spawn comes after offset seconds, then one follows every frequencySeconds.
        InvokeRepeating("Spawn", offset, frequencySeconds);
    }


    void Spawn()
    {
        Quaternion rot = Quaternion.Euler(0, 0, UnityEngine.Random.Range(-180, 180));
        Quaternion rotation = rot * transform.rotation;

        GameObject obj = Instantiate(spawnedObj, transform.position, rotation);

        Rigidbody2D rb = obj.GetComponent<Rigidbody2D>();

        // The direction comes from the spawner's own up axis, not the random rotation, so every
        // object launches the same way.
        rb.velocity = transform.TransformDirection(Vector2.up * objectForce);

        rb.transform.localScale = transform.localScale * UnityEngine.Random.Range(1f, 1.5f);

        Destroy(obj, decayTimeSeconds);
    }

}
