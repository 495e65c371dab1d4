/*
 * Runs the spawn loop started by StartGame. While gameActive holds, it picks a target, waits,
 * shows it at a random spawn location for a random time, then hides it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnManager : MonoBehaviour
{
    private float spawnDelay;
    public GameObject[] objects;
    public float spawnTime;
    public Vector2[] spawnLocations;
    public float activetime;
    public bool gameActive;
    // Start is called before the first frame update
    void Start()
    {
        gameActive = false;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public IEnumerator SpawnTimer()
    {
        while (gameActive)
        {
            GameObject spawn = GetBolibompa();
            // spawnDelay is still 0 on the first pass, so the first target appears at once; later
            // passes use the value drawn below.
            yield return new WaitForSeconds(spawnDelay);
            spawnDelay = Random.Range(.3f, 1.5f);
            int spawnIndex = Random.Range(0, spawnLocations.Length);
            activetime = Random.Range(.5f, 2f);
            spawn.SetActive(true);
            spawn.transform.position = spawnLocations[spawnIndex];
            yield return new WaitForSeconds(activetime);
            spawn.SetActive(false);
        }
    }

    GameObject GetBolibompa()
    {
        // The integer upper bound is exclusive, giving 0 to 10. Values 0–5 pick objects[0] (6 in
        // 11), 6–9 pick objects[1] (4 in 11), and 10 picks objects[2], so objects needs three
        // entries.
        int chance = Random.Range(0, 11);
        if (chance < 6)
        {
            return objects[0];
        }
        else
        {
            if (chance < 10)
            {
                return objects[1];

            }
            else
            {
                return objects[2];
            }
        }

    }

}
