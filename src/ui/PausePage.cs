/*
 * Pause-menu buttons that forward to GameManager to resume play or leave for the lobby.
 */
using UnityEngine;
using fentarix.flying.controller;

namespace fentarix.flying.ui
{
	public class PausePage : UIBase
	{
		public void OnClickPlay()
		{
			GameManager.GetInstance.GameResume();
		}
		
		public void OnClickHome()
		{
			GameManager.GetInstance.GoLobby();
		}
	}
}
