/*
 * Drives one asteroid sprite. It handles placement inside its parent, random horizontal position
 * and size, and constant spinning.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

namespace fentarix.flying.core
{
	public class Asteroid : MonoBehaviour
	{
		private SpriteRenderer mRenderer;
		
		private Vector2 currentScale;
		private float speed ;
		private Vector3 dir;

		// Use this for initialization
		void Start ()
		{
			// Each asteroid spins around z at speed 14 to 30 times a factor from -2 to 2, in
			// degrees per second.
			StartCoroutine(rotateRoutine());
			speed = Random.Range(14f,30f);
			this.dir = new Vector3(0,0,Random.Range(-2f,2f));						
		}
		
		public void SetAsteroid()
		{
			if(mRenderer == null)
			{
				mRenderer = GetComponent<SpriteRenderer>();
			}
			
			// Requires Dataloader's Awake to have filled the sprite array.
			mRenderer.sprite = Dataloader.GetRandomAsteroid();
		}

		public void SetPosition()
		{		}

		public void AddHeight(float value)
		{
			SetY(this.transform.localPosition.y + value);
		}

		public float GetHeight()
		{
			return transform.localPosition.y;
		}

		public void SetY(float y)
		{
			this.transform.localPosition = new Vector2(this.transform.localPosition.x,y);
		}

		public void SetX(float x)
		{
			this.transform.localPosition = new Vector2(x, this.transform.localPosition.y);
		}

		public void SetRandomX()
		{
			// There is a 1 in 10 chance of each edge position, 3.11 and -3.11. Otherwise x is
			// uniform in -3 to 3.
			int num = Random.Range(0, 10);
			if(num == 5)
			{
				SetX(-3.11f);
			}
			else if(num == 0)
			{
				SetX(3.11f);
			}
			else
			{
				SetX(Random.Range(-3.0f, 3.0f));
			}
			RandomScaling();
		}

		private void RandomScaling()
		{
			float scale = Random.Range(0.5f, 1.3f);
			transform.localScale = new Vector2(scale, scale);
			// Kept as the base size that behaviourCoroutine pulses around.
			currentScale = transform.localScale;
		}
		
		private IEnumerator behaviourCoroutine()
		{
			while(true)
			{		
				// Grows to the base size divided by 0.9, so 1.0 becomes about 1.11, then shrinks
				// back. Each step takes 0.3 seconds.
				yield return scaleCoroutine(currentScale/0.9f, 0.3f);
				yield return scaleCoroutine(currentScale, 0.3f);
			}
			
		}
		
		private IEnumerator scaleCoroutine(Vector2 end, float duration = 0.3f)
		{
			WaitForEndOfFrame wait = new WaitForEndOfFrame();
			float elapsed = 0;
			Vector2 start = transform.localScale;
			while(elapsed < duration)
			{
				elapsed += Time.smoothDeltaTime;
				// Lerp clamps the fraction at 1, so overshooting the duration ends exactly on the
				// target.
				transform.localScale = Vector2.Lerp(start, end, elapsed/duration); 
				yield return wait;
			}			
		}

		private IEnumerator rotateRoutine()
		{
			while(true)
			{
				this.transform.Rotate(dir * speed * Time.smoothDeltaTime);
				yield return null;
			}
		}
	}
}
