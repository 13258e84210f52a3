using UnityEngine;

public class Star : MonoBehaviour {

    public AudioClip pickUp;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Paddle")
        {
            AudioSource.PlayClipAtPoint(pickUp, transform.position);
            // Adds 92 points, then the pickup removes itself.
            ShowText.score += 92;
            Destroy(gameObject);
        }
    }
}
