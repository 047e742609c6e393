/*
 * Spins this object each frame at rotationSpeed degrees per second about a local-space axis,
 * pivoting on rotationCenter or, if unset, on itself.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {

	public Vector3 rotateAround;
	public float rotationSpeed;
	public Transform rotationCenter;	
	
	// Update is called once per frame
	void Update ()
    {
		transform.RotateAround(rotationCenter == null ? transform.position : rotationCenter.position, transform.TransformDirection(rotateAround), Time.deltaTime * rotationSpeed);
	}
		
}
