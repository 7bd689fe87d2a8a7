/*
 * Third-person chase camera that eases its yaw and height toward the target each frame and stays a
 * set horizontal distance behind it. The offsets come from the public static _height and
 * _distance.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Camera/3RDPerson Camera")]
public class PlayerCamera : MonoBehaviour
{
	public static float _height = 0;
	public static float _distance = 0;

	public Transform target;
	public float distance = 15.0f; 
	public float height = 5.0f; 
	public float heightDamping = 3.0f; 
	public float rotationDamping = 3.0f; 

	void Start()
	{
		StartCoroutine(cameraValue());
	}

	public IEnumerator cameraValue()
	{
		// Copies the statics into the instance fields after a short delay, though Update reads the
		// statics directly.
		yield return new WaitForSeconds(0.02f);
		distance = _distance;
		height = _height;
	}
	protected void Update()
	{
		float wantedRotationAngle;
		float wantedHeight;
		float currentRotationAngle;
		float currentHeight;
		Quaternion currentRotation;
		Vector3 pos;
		
		if(target)
		{
			wantedRotationAngle = target.eulerAngles.y;
			wantedHeight = target.position.y + _height;
			
			currentRotationAngle = transform.eulerAngles.y;
			currentHeight = transform.position.y;
			
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
			
			// The height follows the target's height plus _height, so the camera rises and falls
			// with the target.
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
			
			currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
			
			pos = target.position;
			
			// Sets the camera _distance units behind the target along the eased yaw; yaw 90 with
			// _distance 10 puts it 10 units toward negative x.
			pos -= currentRotation * Vector3.forward * _distance;
			
			pos.y = currentHeight; 
			
			transform.position = pos;
			transform.LookAt(target);
		}
	}
}
