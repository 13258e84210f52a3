/*
 * A pickup that spawns a new ball when the paddle touches it. The new ball appears at the current
 * ball's position and moves up and to the right, unless three balls are already in play. The
 * pickup is destroyed either way.
 */
using UnityEngine;

public class ExtraBall : MonoBehaviour {

    public AudioClip pickUp;

    private void Update()
    {        
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.tag == "Paddle")
        {
            if (Ball.ballCount < 3)
            {
                AudioSource.PlayClipAtPoint(pickUp, transform.position);


                GameObject extraBall = (GameObject)Instantiate(Resources.Load("Ball"), new Vector2(Ball.ball.transform.position.x, Ball.ball.transform.position.y), Quaternion.identity);
                extraBall.GetComponent<Rigidbody2D>().velocity = new Vector2(2f, 5f);
                Ball.ballCount++;
            }

            Destroy(gameObject);
        }
    }
}
