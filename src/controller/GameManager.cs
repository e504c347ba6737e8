/*
 * Runs one game session as a state machine. GameReady resets the ship, asteroids, items, stars and
 * camera into READY. GameStart moves to IDLE, the playing state, and pause, resume, game over and
 * return to lobby switch between PAUSE, OVER and QUIT. While IDLE, each frame tracks the highest
 * height the ship has reached, moves the camera to it, and passes it to asteroid recycling, item
 * spawning and the score display. Falling more than 8 units below that height ends the game. Scene
 * objects hand in their references through the property setters before these methods run.
 */
using UnityEngine;
using fentarix.flying.core;
using fentarix.flying.ui;

namespace fentarix.flying.controller
{
	public class GameManager : Singleton<GameManager>, IManager
	{
		public enum State
		{
			READY, IDLE, PAUSE ,OVER, QUIT
		}
		
		public State mState;		
		
		private GameCamera mCamera;
		private SpaceShip mShip;
		private AsteroidGenerator mGenerator;
		private ItemGenerator mItemGenerator;
		private ShootingStarGenerator mStarGenerator;
		
		/// <summary>
		/// Best ship y of the current run. It only rises while IDLE, and its truncated value is the
		/// score.
		/// </summary>
		private float highestHeight;

		private float preStarSpawnTime;
		
		private float starSpawnDelay = 10;
		
		private int preItemHeight;
		
		/// <summary>
		/// Needs _Camera to be set already, which GameCamera does in its Awake.
		/// </summary>
		public void Initialize()
		{
			mState = State.QUIT;
			mCamera.SetCamera(false);		
		}
		
		void Update()
		{	
			
			if(mState == State.IDLE)
			{
				// Stars begin once the run reaches height 20, at most one per 10 seconds.
				if(highestHeight >= 20 && Time.time - preStarSpawnTime > starSpawnDelay)
				{
					preStarSpawnTime = Time.time;
					mStarGenerator.Generate((int)highestHeight);	
				}	
				
				if(highestHeight < mShip.GetY())
				{
					
					highestHeight = mShip.GetY();
					mCamera.SetY( mShip.GetY());
					HighestHeightUpdate((int)mShip.GetY());
					
				}
				else if(highestHeight - mShip.GetY() > 8)
				{	
					// The ship dropped more than 8 below its best, for example best 50 and y 41.5.
					GameOver();
					mShip.Disable();
				}
			}
			else
			{
				// Outside play, a ship past the same 8-unit margin is only disabled and no game
				// over is raised.
				if(highestHeight - mShip.GetY() > 8)
				{	
					mShip.Disable();
				}
			}
		}

		public void GameReady()
		{
			mState = State.READY;
			UIManager.GetInstance.OnTutorial();
			mShip.Disable();
			mShip.Reset();
			
			// The score baseline is the ship's reset y, truncated.
			highestHeight = (int)mShip.gameObject.transform.position.y;
			
			mGenerator.RefreshAll();	
			
			mCamera.ResetPosition();
			mCamera.SetY(mShip.GetY());
			mCamera.SetCamera(true);
			
			mItemGenerator.Reset();
			preItemHeight = 0;
			
			mStarGenerator.Reset();
			preStarSpawnTime = Time.time;
		}

		public void GameStart()
		{
			// Guards against restarting the ship while already playing.
			if(mState == State.IDLE)	return;
			
			mShip.On();
			mShip.Enable();
			
			mState = State.IDLE;
		}
		
		private GamePanel GetPanel()
		{
			return UIManager.GetInstance._GamePanel;
		}
		
		public void GamePause()
		{
			if(mState == State.PAUSE)	return;
			
			mState = State.PAUSE;
		
			mShip.Disable();
		
			GetPanel().pausePage.On();
		}
		
		public void GameResume()
		{
			if(mState == State.IDLE)	return;
			
			GetPanel().pausePage.Off();
			
			mState = State.IDLE;
			mShip.Enable();		
		}
		
		public void GameOver()
		{
			if(mState == State.OVER)	return;
			
			mCamera.Shake();
			
			SoundManager.GetInstance.PlayEffectSound(SoundManager.Effects.CRASH);

			mState = State.OVER;
			
			// The score is the best height truncated, so 153.8 gives 153. The stored best only
			// changes when beaten.
			int score = (int)highestHeight;
			
			GPGSProcesser.PostScore(score);	
			
			if(ScoreChecker.GetHighestScore() < score)
			{
				ScoreChecker.SetHighestScore(score);
			}
			
			GetPanel().overPage.SetScore(score);	
			GetPanel().overPage.On();
		}

		public void GameRestart()
		{
			GameReady();
		}
		
		private void HighestHeightUpdate(int height)
		{
			// Items appear at each new multiple of 100 above 30, placed 20 units ahead. For
			// example, height 200 spawns an item at 220.
			if(height > preItemHeight && height > 30 && height % 100 == 0)
			{	
				preItemHeight = height;	
				
				Debug.Log("Spawn");
				
				mItemGenerator.Spawn(height + 20);
			}
			
			// Runs on every new maximum, so asteroids recycle as the ship climbs.
			mGenerator.UpdateAsteroid(height);
			GetPanel().SetScore(height);
		}
		
		private void UpdateScore()
		{
		}
		
		public void GoLobby()
		{
			mState = State.QUIT;
			
			GetPanel().pausePage.Off();
			
			mCamera.SetCamera(false);		
			
			UIManager.GetInstance.ChangePanel(UIManager.PanelType.Main);
		}

		public State _State
		{
			get{return mState;}
			set{mState = value;}
		}	
		
		public GameCamera _Camera
		{
			get{return mCamera;}
			set{mCamera = value;}
		}
		
		public SpaceShip _Ship
		{
			set{mShip = value;}
		}
		
		public AsteroidGenerator _Generator
		{
			set{mGenerator = value;}
		}
		
		public ShootingStarGenerator _StarGenerator
		{
			set{mStarGenerator = value;}
		}
	
		public ItemGenerator _ItemGenerator
		{
			set{mItemGenerator = value;}
		}
	
	}
}
