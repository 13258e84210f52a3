/*
 * On start, saves levelNumber in player prefs under the key named by code.
 */
using UnityEngine;

public class GameControl : MonoBehaviour {

    public string code;
    public int levelNumber;

    void Start()
    {
        PlayerPrefs.SetInt(code, levelNumber);
    }
}
