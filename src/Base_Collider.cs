/*
 * Acts as a trigger zone. A ball entering it is destroyed if other balls remain. If it is the last
 * ball, it costs a life and resets the launch state, paddle width, light color and fog. Any
 * falling pickup that reaches the zone is destroyed.
 */
using UnityEngine;

public class Base_Collider : MonoBehaviour {

    public GameObject dirLight;

    // Use this for initialization
    void Start () {

        dirLight = GameObject.FindGameObjectWithTag("Light");

	}
	
	// Update is called once per frame
	void Update () {

        dirLight = GameObject.FindGameObjectWithTag("Light");

    }

    void OnTriggerEnter2D(Collider2D trigger)
    {
        if(trigger.gameObject.tag == "Ball")
        {
            // The last ball is kept, and clearing hasStarted makes Ball place it back on the
            // paddle. Resetting pickUp to 0 together with the 0.16 x scale returns the paddle to
            // its starting width.
            if(Ball.ballCount > 1)
            {
                Destroy(trigger.gameObject);
                Ball.ballCount--;
            }

            else if (Ball.ballCount == 1)
            {
                Ball.hasStarted = false;
                ShowText.lifes -= 1;
                Paddle.pickUp = 0;
                Paddle.paddle.transform.localScale = new Vector3(0.16f, 0.26f, 1f);
                dirLight.GetComponent<Light>().color = new Vector4(1f, 1f, 1f, 1f);
                Fog.fogEnable = false;
            }
        }

        if (trigger.gameObject.tag == "ExtraBall" || trigger.gameObject.tag == "Narrow" || trigger.gameObject.tag == "Widder" || trigger.gameObject.tag == "Star" || trigger.gameObject.tag == "ExtraLife" || trigger.gameObject.tag == "Fog" || trigger.gameObject.tag == "Pepper" || trigger.gameObject.tag == "0 hitExtraLine" || trigger.gameObject.tag == "1 hitExtraLine" || trigger.gameObject.tag == "2 hitExtraLine" || trigger.gameObject.tag == "Sun")
        {
            Destroy(trigger.gameObject);
        }
    }

}
