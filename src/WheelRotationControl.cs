/*
 * Spins the wheel mesh each frame about its normalized local axis by the collider's rpm times
 * speedScale times deltaTime, in degrees.
 */
using UnityEngine;

public class WheelRotationControl : MonoBehaviour {
	public Vector3 rotationDirection = Vector3.right;
	public WheelCollider wheelCollider;
	public float speedScale;

	private Transform wheelTransform;

	void Start() {
		wheelTransform = transform;
		rotationDirection.Normalize();		
	}

	void Update () {
		wheelTransform.Rotate(rotationDirection*wheelCollider.rpm*speedScale*Time.deltaTime,Space.Self);
	}
}
