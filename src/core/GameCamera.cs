/*
 * Controls the game camera. SetY follows the ship vertically, SetCamera turns rendering on and
 * off, and Shake starts a decaying jitter of position and rotation around the pose recorded at
 * that moment. ResetPosition stops any shake and returns to the origin with no rotation.
 */
using UnityEngine;
using fentarix.flying.controller;
using System.Collections;

namespace fentarix.flying.core
{
	
	public class GameCamera : MonoBehaviour
	{
		private Vector3 originPosition;
    	private Quaternion originRotation;
    	private float shake_decay;
    	private float shake_intensity;

		void Update ()
		{
			if (shake_intensity > 0)
		    {
		        // Each frame, position is offset by a random point in a sphere of the current
		        // intensity. Each rotation component is nudged by up to 0.2 times that intensity.
		        transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
		        transform.rotation = new Quaternion(
		                originRotation.x + Random.Range(-shake_intensity, shake_intensity) * .2f,
		                originRotation.y + Random.Range(-shake_intensity, shake_intensity) * .2f,
		                originRotation.z + Random.Range(-shake_intensity, shake_intensity) * .2f,
		                originRotation.w + Random.Range(-shake_intensity, shake_intensity) * .2f);
		        // The intensity drops by a fixed amount per frame, so 0.3 at a decay of 0.004
		        // lasts about 75 frames.
		        shake_intensity -= shake_decay;
		    }
		}
		
		void Awake()
		{
			// Registering in Awake makes the reference available before other objects' Start
			// methods call GameManager.
			GameManager.GetInstance._Camera = this;
		}

		public void ResetPosition()
		{
			shake_intensity = 0.0f;
			this.transform.rotation = Quaternion.Euler(0,0,0);
			this.transform.localPosition = Vector2.zero;
		}
		
		public void SetCamera(bool enable)
		{
			camera.enabled = enable;
		}
				
		public void SetY(float y)
		{			
			// Keeps the current world x and replaces the local position with it.
			this.transform.localPosition = new Vector2(this.transform.position.x, y);		
		}

		private IEnumerator moveCoroutine(Vector2 endPos)
		{
			Vector2 startPos = this.transform.position;
			float duration = 0.2f;
			float startTime = Time.time;
			
			while(Time.time - startTime <= duration)
			{
				this.transform.position = Vector2.Lerp(startPos, endPos, (Time.time-startTime)/duration);
				yield return null;
			}
			
			// Snaps to the end point, because the loop can stop short of fraction 1.
			this.transform.localPosition = endPos;
		}
		
		public void Shake()
		{
			originPosition = transform.position;
		    originRotation = transform.rotation;
		    shake_intensity = 0.3f;
		    shake_decay = 0.004f;
		}
	}
}
