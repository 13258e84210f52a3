/*
 * Shows the saved high score on this object's Text at start. A missing key reads as 0. Reset saves
 * 0 but leaves the shown text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScore : MonoBehaviour {

    public int highScore;

    private Text showText;

	// Use this for initialization
	void Start () {

        highScore = PlayerPrefs.GetInt("highScore");
        showText = GetComponent<Text>();
        showText.text = "High Score: " + highScore;

    }

    public void Reset()
    {
        PlayerPrefs.SetInt("highScore", 0);
    }
}
