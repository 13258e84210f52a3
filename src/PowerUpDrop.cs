using UnityEngine;

public class PowerUpDrop : MonoBehaviour {

    public float speed;
	
	// Update is called once per frame
	void Update () {

        // Falls at speed units per second, whatever the frame rate.
        gameObject.transform.Translate(-Vector2.up * speed * Time.deltaTime);
    }
}
