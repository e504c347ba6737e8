using UnityEngine;
using fentarix.flying.controller;

namespace fentarix.flying.core
{
	/// <summary>
	/// The player's ship: each tap makes it jump and gravity pulls it down.
	/// </summary>
	public class SpaceShip : MonoBehaviour
	{
		// One jump lifts the ship 2.5 units (10 × 10 / (2 × 20)), and it never moves a whole unit in one frame.
		private float jumpSpeed = 10;
		private float gravity = 20;

		private Vector2 startPos;
		private float speed;
		private bool movable;

		void Start()
		{
			GameManager.GetInstance._Ship = this;
			startPos = transform.position;
		}

		void Update()
		{
			if(!movable)	return;

			if(Input.GetMouseButtonDown(0))
			{
				On();
			}

			speed -= gravity * Time.deltaTime;
			transform.Translate(Vector2.up * speed * Time.deltaTime);
		}

		public float GetY()
		{
			return transform.position.y;
		}

		public void On()
		{
			speed = jumpSpeed;
			SoundManager.GetInstance.PlayEffectSound(SoundManager.Effects.JUMP);
		}

		public void Enable()
		{
			movable = true;
		}

		public void Disable()
		{
			movable = false;
		}

		public void Reset()
		{
			transform.position = startPos;
			speed = 0;
		}
	}
}
