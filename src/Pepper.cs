/*
 * A pickup that turns the light found by the "Light" tag black and subtracts 32 points when the
 * paddle touches it. Sun, or losing the last ball in Base_Collider, sets the light back to white.
 */
using UnityEngine;

public class Pepper : MonoBehaviour {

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
        if(coll.gameObject.tag == "Paddle")
        {
            AudioSource.PlayClipAtPoint(pickUp, transform.position);

            dirLight.GetComponent<Light>().color = new Vector4(0f, 0f, 0f, 1f);

            ShowText.score -= 32;

            Destroy(gameObject);

        }
    }
}
