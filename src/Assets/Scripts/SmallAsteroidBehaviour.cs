/*
 * Rolls for an ore drop when a bullet hits a small asteroid. It spawns at most one ore prefab at
 * dropPoint and destroys the asteroid whatever the roll.
 */
using UnityEngine;

public class SmallAsteroidBehaviour : MonoBehaviour
{

    public GameObject bronzeOrePrefab;
    public GameObject silverOrePrefab;
    public GameObject goldOrePrefab;
    public GameObject platinumOrePrefab;
    public Transform dropPoint;


    public void MineralDropChance()
    {
        // The float Range includes both ends. For example, 12.3 drops gold, 40 drops bronze, and
        // anything above 50 drops nothing.
        float rand = Random.Range(1f, 100f);

        

        //if 5% chance drop platinum, if no skip to next if
        if (rand <= 5f)
        {

            MineralDrop(platinumOrePrefab, dropPoint.position, dropPoint.rotation);


        }
        //if 10% chance drop gold
        else if (rand > 5f & rand <= 15f)
        {

            MineralDrop(goldOrePrefab, dropPoint.position, dropPoint.rotation);

        }
        // if 15% chance drop silver
        else if (rand > 15f & rand <= 30f)
        {

            MineralDrop(silverOrePrefab, dropPoint.position, dropPoint.rotation);

        }
        //if 20% drop bronze
        else if (rand > 30f & rand <= 50f)
        {
           
            MineralDrop(bronzeOrePrefab, dropPoint.position, dropPoint.rotation);

        }



        // Runs on every outcome, including no drop.
        Destroy(gameObject);

    }

    
    public void MineralDrop(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        // Spawned ore has no Destroy timer; PlayerController removes it on pickup.
        Instantiate(prefab, position, rotation);
    }



}
