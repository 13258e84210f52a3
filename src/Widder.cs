using UnityEngine;

public class Widder : MonoBehaviour {

    public AudioClip pickUp;
    public GameObject paddle;

    // Use this for initialization
    void Start () {

        paddle = GameObject.FindGameObjectWithTag("Paddle");

    }

    /// <summary>
    /// Each pickup widens the paddle by 0.02 and adds 50 points.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Paddle")
        {
            AudioSource.PlayClipAtPoint(pickUp, transform.position);
            // Starting from a width of 0.16, two pickups reach 0.20, where widening stops.
            if (paddle.transform.localScale != new Vector3(0.20f, 0.26f, 1f) && Paddle.pickUp < 3)
            {
                paddle.transform.localScale += new Vector3(0.02f, 0f, 0f);
                Paddle.pickUp += 1;
                ShowText.score += 50;
            }
            Destroy(gameObject);
        }
    }
}
