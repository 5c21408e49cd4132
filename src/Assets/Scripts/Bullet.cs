/*
 * A projectile that removes itself one second after it is created, or when it hits something
 * tagged Asteroid, SmallAsteroid, Enemy or Station. Asteroid hits are passed on so the target
 * splits or drops ore.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{


    void Update()
    {

    }

   

    private void Awake()
    {
        Destroy(gameObject, 1f);
    }


    void OnCollisionEnter2D(Collision2D collision)
    {
        // Other tags leave the bullet alive until its one-second timer runs out.
        if (collision.gameObject.tag == "Asteroid")
        {
            collision.gameObject.GetComponent<AsteroidBehaviour>().Split();
            Destroy(gameObject);
        }

        if (collision.gameObject.tag == "SmallAsteroid")
        {
            collision.gameObject.GetComponent<SmallAsteroidBehaviour>().MineralDropChance();
            Destroy(gameObject);
        }

        if (collision.gameObject.tag == "Enemy")
        {
            Destroy(gameObject);
        }

        if (collision.gameObject.tag == "Station")
        {
            Destroy(gameObject);
        }
    }
  


}
