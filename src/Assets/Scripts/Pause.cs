/*
 * Pauses and resumes play by toggling Time.timeScale between 1 and 0, either from the P or Escape
 * keys in Update or from pauseControl. Pausing switches off the ship's thrust, movement and weapon
 * and shows pauseMenu. Resuming hands control back only if the station UI is closed and the player
 * still has lives, so a docked or dead ship stays disabled.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{

    GameObject[] pauseObjects;
    public GameObject player;
    public CanvasGroup pauseMenu;
    public CanvasGroup optionsMenu;
    public GameObject station;
    public AudioSource thrusterSource;


    void Start()
    {
        // timeScale is static and survives scene loads, so a scene entered from the paused state
        // would otherwise start frozen.
        Time.timeScale = 1;

        // Collected once here; objects that are inactive at this point are not found.
        pauseObjects = GameObject.FindGameObjectsWithTag("ShowOnPause");
        hidePaused();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.P) || Input.GetKeyDown(KeyCode.Escape))
        {


            // Any timeScale other than exactly 1 or 0 makes the key do nothing.
            if (Time.timeScale == 1)
            {
                Time.timeScale = 0;
                player.GetComponent<PlayerController>().thruster = false;
                thrusterSource.Stop();
                player.GetComponent<PlayerController>().enabled = false;
                player.GetComponent<WeaponBehaviour>().enabled = false;
                showPaused();
            }
            else if (Time.timeScale == 0)
            {
                Debug.Log("high");
                Time.timeScale = 1;
                if (station.GetComponent<StationController>().active == false && player.GetComponent<DamageInput>().lives > 0)
                {
                    player.GetComponent<PlayerController>().enabled = true;
                    player.GetComponent<WeaponBehaviour>().enabled = true;

                }


                // Closes an open options panel on resume so it does not stay over the game.
                if (optionsMenu.interactable == true)
                {
                    optionsMenu.alpha = 0;
                    optionsMenu.interactable = false;
                    optionsMenu.blocksRaycasts = false;

                }
                hidePaused();
            }

        }
    }

    /// <summary>
    /// The same toggle as the key handler, but it does not stop thrusterSource or close the options
    /// menu.
    /// </summary>
    public void pauseControl()
    {
        if (Time.timeScale == 1)
        {
            Time.timeScale = 0;
            player.GetComponent<PlayerController>().thruster = false;

            player.GetComponent<PlayerController>().enabled = false;
            player.GetComponent<WeaponBehaviour>().enabled = false;
            showPaused();
        }
        else if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
            if (station.GetComponent<StationController>().active == false && player.GetComponent<DamageInput>().lives > 0)
            {
                player.GetComponent<PlayerController>().enabled = true;
                player.GetComponent<WeaponBehaviour>().enabled = true;
            }

            hidePaused();
        }
    }

    //reusable functions
    public void showPaused()
    {
        //UI Elements
        pauseMenu.alpha = 1;
        pauseMenu.interactable = true;
        pauseMenu.blocksRaycasts = true;


    }

    public void hidePaused()
    {
        //UI Elements
        pauseMenu.alpha = 0;
        pauseMenu.interactable = false;
        pauseMenu.blocksRaycasts = false;




    }

}
