/*
 * Moves the paddle horizontally with the mouse. The pointer's x is mapped onto 0 to 16 units and
 * clamped to a range chosen by the shared pickUp count, which width pickups raise or lower. pickUp
 * is then held between -3 and 3.
 */
using UnityEngine;

public class Paddle : MonoBehaviour {    

    private float mousePosInBlocks;
    private Vector3 paddlePos;

    public static GameObject paddle;
    public static int pickUp = 0;

    public GameObject dirLight;


    // Use this for initialization
    void Start () {

        paddle = GameObject.FindGameObjectWithTag("Paddle");
        // A new scene's paddle has its first width, so the count of width pickups starts again.
        pickUp = 0;
    }


    public void Update()
    {
        paddle = GameObject.FindGameObjectWithTag("Paddle");

        paddlePos = new Vector3(0.5f, transform.position.y, 0f);

        // For example, a pointer at half the screen width gives 8.
        mousePosInBlocks = Input.mousePosition.x / Screen.width * 16;
   
        // Each pickUp step shifts both limits to match the paddle's width. For -3 and 3 no branch
        // matches, so x stays at the 0.5 set above.
        if (pickUp == 0)
        {
            paddlePos.x = Mathf.Clamp(mousePosInBlocks, 2.2f, 13.9f);
        }

        else if (pickUp == 1)
        {
            paddlePos.x = Mathf.Clamp(mousePosInBlocks, 2.3f, 13.8f);
        }

        else if (pickUp == 2)
        {
            paddlePos.x = Mathf.Clamp(mousePosInBlocks, 2.5f, 13.6f);
        }

        else if (pickUp == -1)
        {
            paddlePos.x = Mathf.Clamp(mousePosInBlocks, 2.1f, 14f);
        }

        else if (pickUp == -2)
        {
            paddlePos.x = Mathf.Clamp(mousePosInBlocks, 2f, 14.1f);
        }

        // While pickUp sits at either limit, 23 points are taken (at -3) or added (at 3) every
        // frame.
        if (pickUp == -3 || pickUp < -3)
        {
            ShowText.score -= 23;
            pickUp = -3;
        }

        if (pickUp == 3 || pickUp > 3)
        {
            ShowText.score += 23;
            pickUp = 3;
        }      

        transform.position = paddlePos;

    }
}
