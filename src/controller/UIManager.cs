using UnityEngine;
using fentarix.flying.core;
using fentarix.flying.ui;

namespace fentarix.flying.controller
{
	/// <summary>
	/// Shows one panel at a time: the lobby (Main) or the game (Game).
	/// </summary>
	public class UIManager : Singleton<UIManager>, IManager
	{
		public enum PanelType
		{
			Main, Game
		}

		public MainPanel mainPanel;
		public GamePanel gamePanel;

		public void Initialize()
		{
			ChangePanel(PanelType.Main);
		}

		public void ChangePanel(PanelType type)
		{
			if(type == PanelType.Main)
			{
				gamePanel.Off();
				mainPanel.On();
			}
			else
			{
				mainPanel.Off();
				gamePanel.On();
			}
		}

		public void OnTutorial()
		{
			gamePanel.tutorial.On();
		}

		public GamePanel _GamePanel
		{
			get{return gamePanel;}
		}
	}
}
