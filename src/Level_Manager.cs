/*
 * Handles level flow and menu actions. BrickDestoryed is called by Brick when the last breakable
 * brick goes; it clears fog and loads the next build index. The other public methods load scenes
 * by name or at random, toggle the persistent background music, open web pages, add lives and
 * reset the brick count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Level_Manager : MonoBehaviour {

    public static bool bckSnd = false;
    
        void Update()
    {
        Cursor.visible = false;
    }

    public void BrickDestoryed()
    {        
        Fog.fogEnable = false;
        LoadnextLevel();
    }

    public void BackgroundSound()
    {
        bckSnd = !bckSnd;
        // When bckSnd is true, the music is muted. This needs the DontDestoryOnLoad instance to
        // exist and to carry an AudioSource.
        DontDestoryOnLoad.dontDestory.GetComponent<AudioSource>().mute = bckSnd;
    }

    public void LoadLevel(string name)
    {

            Application.LoadLevel(name);

    }

    public void LoadnextLevel()
    {
        Ball.hasStarted = false;
        Ball.ballCount = 1;
        // The next level is the next build index. Clearing hasStarted makes the ball start on the
        // paddle, and the next level starts with one ball.
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    public void Rate()
    {
       Application.OpenURL("https://play.google.com/store/apps/details?id=com.dalvaren.breaker");
    }

    public void Pro()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.dalvaren.breakerpro");
    }

    public void Reset()
    {
        Brick.breakableCount = 0;
    }

    public void RandomChoose()
    {
        Application.LoadLevel(UnityEngine.Random.Range(7, 36));
    }

    public void ExtraLifes()
    {
        ShowText.lifes += UnityEngine.Random.Range(1, 5);

    }
    
}
