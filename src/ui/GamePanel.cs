using UnityEngine;
using UnityEngine.UI;

namespace fentarix.flying.ui
{
	/// <summary>
	/// In-game panel: the score, the tutorial, and the pause and over pages.
	/// </summary>
	public class GamePanel : UIPanel
	{
		public PausePage pausePage;
		public OverPage overPage;
		public UIBase tutorial;
		public Text score;

		public void SetScore(int value)
		{
			score.text = value.ToString();
		}
	}
}
