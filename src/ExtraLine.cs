/*
 * When the paddle touches it, spawns the prefab named by lineName at (1.64, 0) and removes itself.
 * lineName must match a prefab in a Resources folder.
 */
using UnityEngine;

public class ExtraLine : MonoBehaviour {

    public AudioClip pickUp;
    public string lineName;

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Paddle")
        {
            AudioSource.PlayClipAtPoint(pickUp, transform.position);
            Instantiate(Resources.Load(lineName), new Vector2(1.64f, 0f), Quaternion.identity);
            Destroy(gameObject);

            if(tag == "Breakable")
            {
                Brick.breakableCount++;
            }
        }
    }
}
