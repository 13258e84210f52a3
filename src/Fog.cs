/*
 * A pickup that sets the shared fogEnable flag when the paddle touches it. Ball and Brick read
 * this flag, while Base_Collider, Level_Manager and MainMenu clear it.
 */
using UnityEngine;

public class Fog : MonoBehaviour {

    public AudioClip pickUp;
    public static bool fogEnable;

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Paddle")
        {
            AudioSource.PlayClipAtPoint(pickUp, transform.position);

            fogEnable = true;
            
            Destroy(gameObject);
        }
    }
	
}
