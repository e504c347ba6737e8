using UnityEngine;
using Xunit;
using fentarix.flying.controller;

public class JobTests
{
	static UIManager UI => UIManager.GetInstance;

	[Fact]
	public void LaunchShowsLobbyPlaysMusicAndSignsInASecondLater()
	{
		Game.Load();
		string launch = Game.Output();
		Assert.True(UI.mainPanel.gameObject.activeInHierarchy);
		Assert.False(UI.gamePanel.gameObject.activeInHierarchy);
		Assert.False(GameManager.GetInstance._Camera.camera.enabled);
		Assert.Matches("music: bgm[123]", launch);
		Assert.Contains("android: com.fentarix.rocket.RocketAndroid.Init", launch);
		Assert.Contains("banner AD_UNIT_ID_PLACEHOLDER: loaded", launch);
		Assert.Contains("banner AD_UNIT_ID_PLACEHOLDER: shows at the bottom", launch);
		Assert.Contains("screen: 1080x1920 fullscreen", launch);
		Assert.DoesNotContain("signed in", launch);

		Game.Run("wait 60");
		Assert.Contains("play games: signed in", Game.Output());
	}
}
