/*
 * A clickable target that only reacts while the spawner reports the game active: it adds
 * addedScore, hides every spawnable object and plays the "Pang" sound.
 */
using UnityEngine;

public class Bolibompa : MonoBehaviour
{
    public int addedScore;

    public GameObject gameManager;

    public GameObject spawnManager;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnMouseDown()
    {
        if (spawnManager.GetComponent<SpawnManager>().gameActive)
        {
            gameObject.SetActive(false);
            gameManager.GetComponent<GameManager>().UpdateScore(addedScore);
            // This hides all the spawner's objects, not only the one clicked.
            foreach (GameObject item in spawnManager.GetComponent<SpawnManager>().objects)
            {
                item.SetActive(false);
            }
            FindObjectOfType<AudioManager>().Play("Pang");
        }
    }
}
