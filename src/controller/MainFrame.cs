using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using fentarix.flying.core;

namespace fentarix.flying.controller
{
	public class MainFrame : Singleton<MainFrame>
	{
		public enum State
		{
			Lobby, Game
		}
		
		public State currentState;
		
		void Start ()
		{	
			StartCoroutine(signInCoroutine());
			UIManager.GetInstance.Initialize();
			GameManager.GetInstance.Initialize();
			SoundManager.GetInstance.Initialize();
			AndroidNative.GetInstance.Init();
		}
		
		public void OnClickPlayBtn()
		{
			GameManager.GetInstance.GameReady();
			UIManager.GetInstance.ChangePanel(UIManager.PanelType.Game);
		}
		
		public void OnClickLB()
		{
			core.GPGSProcesser.OpenLB();
		}
		
		public void OnClickBGM()
		{
			SoundManager.GetInstance.SwitchBGM();
		}
		
		public void OnClickEffect()
		{
			SoundManager.GetInstance.SwitchEffect();
		}

		public void OpenStore()
		{
#if UNITY_ANDROID
	                Application.OpenURL("market://details?id=com.fentarix.rocket");
#endif
		}

		private IEnumerator signInCoroutine()
		{
			yield return new WaitForSeconds(1);
			core.GPGSProcesser.SignIn();
		}
	}
}
