/*
 * Runs the round. StartGame activates the spawner and starts its spawn coroutine, and Update
 * counts currentTime down while the game is active. When the time reaches zero, the win screen and
 * "Win" sound appear once. UpdateScore adds points from clicked targets and ends the game when the
 * total reaches zero or below. Restart reloads the current scene.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public float score;
    public float startTime = 2f;
    public TextMeshProUGUI scoreText;
    public GameObject spawnManager;

    public GameObject startScreen;

    public float currentTime;
    public GameObject gameOverScreen;

    public GameObject winScreen;
    public TextMeshProUGUI winText;

    public TextMeshProUGUI timer;

    public bool hasWon;

    // Start is called before the first frame update
    void Start()
    {
        currentTime = startTime;
        // The score starts just above zero, and the first UpdateScore rounds it: adding 1 gives
        // 1.0001, rounded to 1, while adding -1 gives -0.9999, rounded to -1, which ends the game.
        score = 0.0001f;
    }

    // Update is called once per frame
    void Update()
    {
        if (spawnManager.GetComponent<SpawnManager>().gameActive)
        {
            currentTime -= Time.deltaTime;
        }
        timer.text = currentTime.ToString("0.00s");
        if (currentTime <= 0 && !hasWon)
        {
            currentTime = 0f;
            winScreen.SetActive(true);
            spawnManager.GetComponent<SpawnManager>().gameActive = false;
            winText.text = "Your Score: " + Mathf.Round(score);
        }
        if (currentTime <= 0 && !hasWon)
        {
            FindObjectOfType<AudioManager>().Play("Win");
            // hasWon stops the win screen and "Win" sound from repeating on later frames.
            hasWon = true;
        }
    }
    public void UpdateScore(int added)
    {
        score += added;
        score = Mathf.Round(score);
        if (score <= 0)
        {
            scoreText.enabled = false;
            gameOverScreen.SetActive(true);
            spawnManager.GetComponent<SpawnManager>().gameActive = false;
            FindObjectOfType<AudioManager>().Play("Death");
        }
        scoreText.text = "score: " + score;
    }
    public void StartGame()
    {
        spawnManager.GetComponent<SpawnManager>().gameActive = true;
        startScreen.SetActive(false);
        StartCoroutine(spawnManager.GetComponent<SpawnManager>().SpawnTimer());
    }

    public void Restart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
