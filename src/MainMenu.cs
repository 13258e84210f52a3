/*
 * Handles pause and quit. A right click freezes time, disables paddle control and shows pauseText.
 * A second right click restores the saved time scale. Escape or Jump while not paused resets the
 * shared ball, fog, life and score state, then loads the Main Menu scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

    public static bool pauseActive = false;

    public GameObject pauseText;

    private float currentTimeScale;

    private GameObject paddle;

	// Use this for initialization
	void Start () {

        paddle = GameObject.FindGameObjectWithTag("Paddle");

        pauseText.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {

        paddle = GameObject.FindGameObjectWithTag("Paddle");

        if (pauseActive == false)
        {

            if (Input.GetMouseButtonDown(1))
            {
                StartCoroutine(Pause());


            }
        }

        else if (pauseActive == true && Input.GetMouseButtonDown(1))
        {
            Time.timeScale = currentTimeScale;
            pauseText.SetActive(false);

            paddle.GetComponent<Paddle>().enabled = true;

            pauseActive = false;
        }

        // This is checked again after the unpause branch, so Escape in the same frame as the
        // unpausing click also returns to the menu.
        if (pauseActive == false)
        {
            if (Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("Jump"))
            {
                paddle.GetComponent<Paddle>().enabled = true;
                Ball.hasStarted = false;
                Ball.ballCount = 1;
                Fog.fogEnable = false;
                ShowText.lifes = 5;
                ShowText.score = 0;
                Application.LoadLevel("Main Menu");
            }
        }
    }

    IEnumerator Pause()
    {

        pauseActive = true;

        currentTimeScale = Time.timeScale;
        Time.timeScale = 0;
        // yield return null still resumes on the next frame with timeScale at 0, so the paddle is
        // disabled and the text shown one frame after the click.
        yield return null;

        paddle.GetComponent<Paddle>().enabled = false;
        pauseText.SetActive(true);
        
        
    }
}
