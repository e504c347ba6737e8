/*
 * Escape or Space pauses while playing and resumes while paused. In any other game state, it quits
 * the application.
 */
using UnityEngine;
using fentarix.flying.controller;

namespace fentarix.flying.core
{
	public class AppExiter : MonoBehaviour
	{

		// Update is called once per frame
		void Update ()
		{
			if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Space))
			{
				if(GameManager.GetInstance._State == GameManager.State.IDLE)
				{
					GameManager.GetInstance.GamePause();
					
				}
				else if(GameManager.GetInstance._State == GameManager.State.PAUSE)
				{
					GameManager.GetInstance.GameResume();
				}
				else
				{
					Application.Quit();
				}
				
			}
		}
	}
}
