/*
 * Holds the shared life, score and high score counters and writes them to this object's Text every
 * frame. When lives fall below zero, it turns off the music object, loads the Lose scene, and
 * resets score to 0 and lives to 5. Any score above the high score is saved to player prefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShowText : MonoBehaviour {

    Text showText;

    public GameObject music;

    public static int lifes = 5;
    public static int score;
    public static int highScore;

	// Use this for initialization
	void Start () {

        music = GameObject.FindGameObjectWithTag("music");
        highScore = PlayerPrefs.GetInt("highScore");
        showText = GetComponent<Text>();

    }
	
	// Update is called once per frame
	void Update () {

        showText.text = "Lifes: " + lifes + "    Score: " + score + "    High Score: " + highScore;

        // Zero lives still lets play go on; only going below zero ends the game.
        if (lifes < 0)
        {
            music.SetActive(false);
            Application.LoadLevel("Lose");
            score = 0;
            lifes = 5;
        }


        if (score > highScore)
        {
            highScore = score;
            PlayerPrefs.SetInt("highScore", highScore);

        }

    }
}
