/*
 * Shows level-select buttons for levels the player has reached. Start reads ten saved values under
 * the keys Level01 to Level10. Update activates each button whose value equals its level number.
 * GameControl writes these values, so one with code Level03 and levelNumber 3 saves the value that
 * makes levelThree appear the next time Start runs.
 */
using UnityEngine;

public class Unlocker : MonoBehaviour {

    public GameObject levelOne;
    public GameObject levelTwo;
    public GameObject levelThree;
    public GameObject levelFour;
    public GameObject levelFive;
    public GameObject levelSix;
    public GameObject levelSeven;
    public GameObject levelEight;
    public GameObject levelNine;
    public GameObject levelTen;

    private int level01Reached;
    private int level02Reached;
    private int level03Reached;
    private int level04Reached;
    private int level05Reached;
    private int level06Reached;
    private int level07Reached;
    private int level08Reached;
    private int level09Reached;
    private int level10Reached;


	// Use this for initialization
	public void Start () {

        // A missing key reads as 0, which matches no level number, so that button is not
        // activated.
        level01Reached = PlayerPrefs.GetInt("Level01");
        level02Reached = PlayerPrefs.GetInt("Level02");
        level03Reached = PlayerPrefs.GetInt("Level03");
        level04Reached = PlayerPrefs.GetInt("Level04");
        level05Reached = PlayerPrefs.GetInt("Level05");
        level06Reached = PlayerPrefs.GetInt("Level06");
        level07Reached = PlayerPrefs.GetInt("Level07");
        level08Reached = PlayerPrefs.GetInt("Level08");
        level09Reached = PlayerPrefs.GetInt("Level09");
        level10Reached = PlayerPrefs.GetInt("Level10");

    }

    /// <summary>
    /// Clears Ball.hasStarted, so the ball waits on the paddle when a level loads.
    /// </summary>
    public void ballFalse()
    {
        Ball.hasStarted = false;
    }
	
	// Update is called once per frame
	void Update () {

	
        // Each value must equal its own number: Level05 saved as 5 shows levelFive, but any other
        // value does not. Buttons are only activated here and never hidden.
        if (level01Reached == 1)
        {
            levelOne.SetActive(true);
        }

        if (level02Reached == 2)
        {
            levelTwo.SetActive(true);
        }

        if (level03Reached == 3)
        {
            levelThree.SetActive(true);
        }

        if (level04Reached == 4)
        {
            levelFour.SetActive(true);
        }

        if (level05Reached == 5)
        {
            levelFive.SetActive(true);
        }

        if (level06Reached == 6)
        {
            levelSix.SetActive(true);
        }

        if (level07Reached == 7)
        {
            levelSeven.SetActive(true);
        }

        if (level08Reached == 8)
        {
            levelEight.SetActive(true);
        }

        if (level09Reached == 9)
        {
            levelNine.SetActive(true);
        }

        if (level10Reached == 10)
        {
            levelTen.SetActive(true);
        }
    }
}
