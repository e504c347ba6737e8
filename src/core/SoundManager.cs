/*
 * Plays background music and effect sounds, with toggles tied to two switch buttons. The enabled
 * state of each AudioSource doubles as its on/off setting.
 */
using UnityEngine;
using fentarix.flying.ui;

namespace fentarix.flying.core
{
	public class SoundManager : Singleton<SoundManager>, IManager
	{
		public enum Effects
		{
			JUMP, CRASH, SHIELD
		}

		public SwitchButton bgmBtn;
		public SwitchButton effectBtn;
				
		public AudioClip[] bgms;
		public AudioClip[] effects;
		
		public AudioSource bgm;
		public AudioSource effect;
		
		private int currentBGM;
		
		public void Initialize()
		{
			// Picks a random track at start, and plays it only if the music source is enabled.
			ChangeBGM();
		}

		public void ChangeBGM()
		{
			currentBGM = Random.Range(0, bgms.Length);
			Debug.Log(bgms.Length);
			bgm.clip = bgms[currentBGM];
			if(bgm.enabled == true)
			{
				bgm.Play();
			}
		}
		
		public void SwitchBGM()
		{
			// Turning music back on first loads a fresh random track. At that point the source is
			// still disabled, so it is not played until enabled.
			if(bgm.enabled == false)	ChangeBGM();
			
			bgm.enabled = !bgm.enabled;
			bgmBtn.Switch(bgm.enabled);
		}
		
		public void SwitchEffect()
		{
			if(bgm.enabled == false)	ChangeBGM();
			
			effect.enabled = !effect.enabled;
			effectBtn.Switch(effect.enabled);
		}
		
		public void PlayEffectSound(Effects type)
		{
			// Indexes clips by enum order, so the effects array must list the JUMP, CRASH and
			// SHIELD clips in that order.
			if(effect.enabled)	effect.PlayOneShot(effects[(int)type]);
		}
	}
}
