/*
 * A pickup that acts when the paddle touches it. It looks up the light by tag again, sets it to
 * white, which undoes Pepper's black, and adds 11 points. An object tagged Light must exist and
 * carry a Light component.
 */
using UnityEngine;

public class Sun : MonoBehaviour {

    public AudioClip pickUp;
    public GameObject dirLight;
    // Use this for initialization
    void Start () {

        dirLight = GameObject.FindGameObjectWithTag("Light");

    }
	
	// Update is called once per frame
	void Update () {

        dirLight = GameObject.FindGameObjectWithTag("Light");
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Paddle")
        {

            dirLight = GameObject.FindGameObjectWithTag("Light");

            AudioSource.PlayClipAtPoint(pickUp, transform.position);

            dirLight.GetComponent<Light>().color = new Vector4(1f, 1f, 1f, 1f);

            ShowText.score += 11;

            Destroy(gameObject);
        }
    }
}
