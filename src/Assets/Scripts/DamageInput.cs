/*
 * Tracks the player's shield and lives. A hit from an Asteroid or SmallAsteroid first uses up the
 * shield, which Start raises and which EnableShield or StationController can raise again. With the
 * shield down, each hit costs a life; reaching zero disables the ship's controls, spawns an
 * explosion and shows the game-over panel over a hidden pause menu. Update copies shield to
 * shieldGO and lives to livesText every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamageInput : MonoBehaviour
{

    public int lives;
    public int decayTimeSeconds = 1;
    public bool shield;
    public GameObject shieldGO;
    public GameObject player;
    public CanvasGroup gameOver;
    public CanvasGroup pauseMenu;
    public Text livesText;
    public GameObject splosionPrefab;
    public Transform splitPoint;
    public AudioClip shieldAudio;
    public AudioSource shieldSource;
    public AudioClip impactAudio;
    public AudioSource impactSource;
    public AudioSource thrusterSource;

    void Start()
    {
        shield = true;
    }

    private void Update()
    {
        if (shield == true) { shieldGO.SetActive(true); }

        if (shield == false) { shieldGO.SetActive(false); }

        livesText.text = lives.ToString();
    }




    void OnCollisionEnter2D(Collision2D collision)
    {

        if (collision.gameObject.tag == "Asteroid" || collision.gameObject.tag == "SmallAsteroid")
        {
            // A shielded hit only drops the shield; no life is lost.
            if (shield) { shieldSource.PlayOneShot(shieldAudio, 1.0f); shield = false; }
            else
            {
                TakeDamage();
            }
        }

    }

    void TakeDamage()
    {
        impactSource.PlayOneShot(impactAudio, 1.0f);
        lives--;

        // Exact equality means the game-over path runs once, on the hit that takes lives from 1 to
        // 0.
        if (lives == 0)
        {
            Die();
        }
    }

    void Die()
    {
        // The ship object is not destroyed; it just stops responding to input and firing.
        player.GetComponent<PlayerController>().enabled = false;
        player.GetComponent<WeaponBehaviour>().enabled = false;
        Quaternion rot = Quaternion.Euler(0, 0, UnityEngine.Random.Range(-180, 0));

        Quaternion rotation = rot * transform.rotation;

        NewExplosion(splitPoint.position, rotation);

        ShowGameOver();
    }

    public void EnableShield()
    {
        shield = true;
    }

    /// <summary>
    /// Each Show/Hide pair sets alpha, interactable and blocksRaycasts together, so a hidden
    /// CanvasGroup neither shows nor takes clicks.
    /// </summary>
    public void ShowGameOver()
    {
        gameOver.alpha = 1;
        thrusterSource.Stop();
        gameOver.interactable = true;
        gameOver.blocksRaycasts = true;
        HidePauseMenu();

    }

    /// <summary>
    /// Closing game-over brings the pause menu back.
    /// </summary>
    public void HideGameOver()
    {
        gameOver.alpha = 0;
        gameOver.interactable = false;
        gameOver.blocksRaycasts = false;
        ShowPauseMenu();

    }

    public void ShowPauseMenu()
    {
        pauseMenu.alpha = 1;
        pauseMenu.interactable = true;
        pauseMenu.blocksRaycasts = true;

    }

    public void HidePauseMenu()
    {
        pauseMenu.alpha = 0;
        pauseMenu.interactable = false;
        pauseMenu.blocksRaycasts = false;

    }

    public void NewExplosion(Vector3 position, Quaternion rotation)
    {
        GameObject splosionObj = Instantiate(splosionPrefab, position, rotation);
        Destroy(splosionObj, decayTimeSeconds);
    }
}
