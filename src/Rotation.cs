/*
 * Spins the object around its local x axis at multiplay degrees per second.
 */
using UnityEngine;

public class Rotation : MonoBehaviour {

    public int multiplay;

	void Update () {

        transform.Rotate(Vector3.right * Time.deltaTime * multiplay);
    }
}
