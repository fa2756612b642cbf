/*
 * Keeps the camera behind and above target, easing toward it instead of snapping. Each LateUpdate
 * moves the camera's yaw toward the target's yaw and its height toward the target's height plus
 * height. It then places the camera distance units behind the target along that yaw and aims it at
 * the target. The damping values are scaled by deltaTime; rotationDamping 3 at 60 fps closes 5% of
 * the gap per frame.
 */
using System;
using UnityEngine;
[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance;
	public float height;
	public float heightDamping;
	public float rotationDamping;
	public SmoothFollow()
	{
		distance = 10f;
		height = 5f;
		heightDamping = 2f;
		rotationDamping = 3f;
	}
	/// <summary>
	/// Runs after every Update, so the target has already moved this frame.
	/// </summary>
	public virtual void LateUpdate()
	{
		if (!target)
		{
			return;
		}
		float wantedRotationAngle;
		float wantedHeight;
		float currentRotationAngle;
		float currentHeight;
		Quaternion currentRotation;
		wantedRotationAngle = target.eulerAngles.y;
		wantedHeight = target.position.y + height;
		currentRotationAngle = transform.eulerAngles.y;
		currentHeight = transform.position.y;
		// LerpAngle takes the short way across 0/360, so 350° toward 10° passes through 0°.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		transform.position = target.position;
		// The offset uses yaw only, so it is horizontal; the y value is replaced by the eased
		// height next.
		transform.position -= currentRotation * Vector3.forward * distance;
		Vector3 position = transform.position;
		position.y = currentHeight;
		transform.position = position;
		transform.LookAt(target);
	}
	public virtual void Main()
	{
	}
}
