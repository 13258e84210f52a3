/*
 * A pickup that plays its sound, adds one to the shared life count and removes itself when the
 * paddle touches it.
 */
using UnityEngine;

public class ExtraLife : MonoBehaviour {

    public AudioClip pickUp;

	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Paddle")
        {
            AudioSource.PlayClipAtPoint(pickUp, transform.position);
            ShowText.lifes += 1;
            Destroy(gameObject);
        }
    }
}
