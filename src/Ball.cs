/*
 * Controls a ball. Until play starts, it rides on the paddle and a mouse release launches it
 * straight up. After launch, each wall hit nudges its velocity. Static fields share state with
 * other scripts: hasStarted marks the launch, ball holds the object found by the "Ball" tag, and
 * ballCount tracks the balls in play. Each frame, its material follows Fog.fogEnable.
 */
using UnityEngine;

public class Ball : MonoBehaviour {

    public Material mainColor;
    public Material changeColor;
    public AudioClip collideSound;
    public static bool hasStarted;

    public static GameObject ball;
    public static Vector2 ballPosition;

    public static int ballCount = 1;

    private void Start()
    {
        ball = GameObject.FindGameObjectWithTag("Ball");

        GetComponent<Renderer>().material = mainColor;
    }

    // Update is called once per frame
    void Update()
    {
        ball = GameObject.FindGameObjectWithTag("Ball");

        // Makes this ball pass through the first ball found with the tag, so extra balls spawned
        // from Resources do not bounce off it.
        Physics2D.IgnoreCollision(ball.gameObject.GetComponent<Collider2D>(), gameObject.GetComponent<Collider2D>());
        
        if(!hasStarted)
        {
            // The offset of 0.5 right and 0.27 up keeps the unlaunched ball resting on the paddle.
            transform.position = new Vector2(Paddle.paddle.transform.position.x + 0.5f, Paddle.paddle.transform.position.y + 0.27f);
            if (Input.GetMouseButtonUp(0))
            {
                Jump();
            }
        }

        if (Fog.fogEnable == true)
        {
            GetComponent<Renderer>().material = changeColor;
           
        }

        else if (Fog.fogEnable == false)
        {
            GetComponent<Renderer>().material = mainColor;
        }
        }

    public void Jump()
    {
        hasStarted = true;
        ball = GameObject.FindGameObjectWithTag("Ball");
        ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 5f);
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        // A left or top-left wall adds (0.2, -0.09) to the velocity, pushing the ball right and
        // slightly down. Right-side walls mirror this with -0.2. Neither applies before launch.
        Vector2 leftWallTweak = new Vector2(0.2f, -0.09f);
        Vector2 rightWallTweak = new Vector2(-0.2f, -0.09f);

        if (hasStarted == true)
        {
            if (coll.gameObject.tag == "WallLeft" || coll.gameObject.tag == "WallTopLeft")
            {
                GetComponent<Rigidbody2D>().velocity += leftWallTweak;
            }

            if (coll.gameObject.tag == "WallRight" || coll.gameObject.tag == "WallTopRight")
            {
                GetComponent<Rigidbody2D>().velocity += rightWallTweak;
            }
        }

        if (coll.gameObject.tag == "Paddle" && hasStarted == true)
        {
            AudioSource.PlayClipAtPoint(collideSound, transform.position);
        }
    }
}
