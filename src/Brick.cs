/*
 * Handles hits on bricks. At start, bricks tagged Breakable add themselves to the shared
 * breakableCount. Each hit shows the next hit sprite. When a brick breaks, it scores, emits smoke
 * in its own color, may drop a random pickup, and tells Level_Manager once the count reaches zero.
 * While fog is on, the ball passes through every brick. Any brick within 0.5 of the ball is then
 * hit if breakable or destroyed outright if not.
 */
using UnityEngine;

public class Brick : MonoBehaviour {

    public AudioClip hittingOne;
    public AudioClip end;

    /// <summary>
    /// This count is static, so it spans all bricks and survives scene loads. Level_Manager.Reset
    /// sets it back to 0.
    /// </summary>
    public static int breakableCount = 0;
    public Sprite[] hitSprites;
    public GameObject smokePartical;

    private int timeHits;

    private Level_Manager levelManager;

    private bool isBreakeable;

    private int random;

    public GameObject [] pickAbleObj;

    // Use this for initialization
    void Start () {

        random = Random.Range(0, 10);

     // Only bricks tagged Breakable count toward finishing the level.
     isBreakeable = (tag == "Breakable");

        if (isBreakeable)
        {
            breakableCount++;
        }

        levelManager = FindObjectOfType<Level_Manager>();
        timeHits = 0;        

    }


    public void Update()
    {
        if (Fog.fogEnable == true)
        {
            Ball.ball = GameObject.FindGameObjectWithTag("Ball");
            // With collisions ignored, hits come from the distance check instead. While the ball
            // stays within 0.5, a hit is counted every frame.
            Physics2D.IgnoreCollision(Ball.ball.GetComponent<Collider2D>(), gameObject.GetComponent<Collider2D>());


            

            if (gameObject.tag == "Breakable")
            {
                float distance = Vector3.Distance(Ball.ball.transform.position, transform.position);

                if (distance < .5f)
                {
                    handleBricks();
                }


            }

            else
            {
                float distance = Vector3.Distance(Ball.ball.transform.position, transform.position);

            if (distance < .5f)
            {
                Destroy(gameObject);
            }


            }
        }
        else
        {
            Ball.ball = GameObject.FindGameObjectWithTag("Ball");
            // Passing false restores collisions between the ball and this brick once fog ends.
            Physics2D.IgnoreCollision(Ball.ball.GetComponent<Collider2D>(), gameObject.GetComponent<Collider2D>(), false);
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Ball" && isBreakeable)
        {
            handleBricks();
        }
    }

    public void handleBricks()
    {
        if (gameObject.tag == "Breakable")
        {
            // pickAbleObj needs at least 11 slots. It is refilled from Resources on every hit.
            pickAbleObj[0] = (GameObject)Resources.Load("Widder");
            pickAbleObj[1] = (GameObject)Resources.Load("Star");
            pickAbleObj[2] = (GameObject)Resources.Load("ExtraBall");
            pickAbleObj[3] = (GameObject)Resources.Load("Pepper");
            pickAbleObj[4] = (GameObject)Resources.Load("Narrow");
            pickAbleObj[5] = (GameObject)Resources.Load("Fog");
            pickAbleObj[6] = (GameObject)Resources.Load("ExtraLife");
            pickAbleObj[7] = (GameObject)Resources.Load("Sun");
            pickAbleObj[8] = (GameObject)Resources.Load("0 hitExtraLine");
            pickAbleObj[9] = (GameObject)Resources.Load("1 hitExtraLine");
            pickAbleObj[10] = (GameObject)Resources.Load("2 hitExtraLine");

            // The range gives 0 to 6, so a pickup drops when the value is 0 or 1, a 2 in 7 chance.
            random = Random.Range(0, 7);

            if (GameObject.FindGameObjectWithTag("Ball"))
            {
                timeHits++;
                // A brick takes one more hit than it has hit sprites. With 2 sprites it breaks on
                // the third hit; with none, on the first.
                int maxHits = hitSprites.Length + 1;

                if (timeHits >= maxHits)
                {
                    breakableCount--;
                    Destroy(gameObject);

                    if (breakableCount <= 0)
                    {
                        levelManager.BrickDestoryed();
                    }

                    if (random < 2)
                    {
                        // The pickup is chosen uniformly from all array entries and spawned at the
                        // brick's position.
                        Instantiate(pickAbleObj[Random.Range(0, pickAbleObj.Length)], new Vector2(gameObject.transform.position.x, gameObject.transform.position.y), Quaternion.identity);
                        random = Random.Range(0, 7);
                    }

                    ShowText.score += 34;

                    GameObject smoke = (GameObject)Instantiate(smokePartical, gameObject.transform.position, Quaternion.identity);
                    smoke.GetComponent<ParticleSystem>().startColor = gameObject.GetComponent<SpriteRenderer>().color;

                    AudioSource.PlayClipAtPoint(end, transform.position);
                }

                else
                {
                    AudioSource.PlayClipAtPoint(hittingOne, transform.position);
                    ShowText.score += 11;
                    LoadSprites();
                }
            }
        }
    }

    void LoadSprites()
    {
        // After hit n, sprite n-1 is shown, so the first hit shows sprite 0.
        int spriteIndex = timeHits - 1;

        if (hitSprites[spriteIndex])
        {
            GetComponent<SpriteRenderer>().sprite = hitSprites[spriteIndex];
        }

        // Under fog, each damaging hit calls handleBricks again, so the brick keeps taking hits
        // until it breaks.
        if (Fog.fogEnable == true)
        {
            handleBricks();
        }
    }
}
