/*
 * Checks two on-screen controls: clicking Pause pauses the game and counts no shot, and Resume
 * goes back to play. The same held touch fires once with the Beretta but seven or eight times with
 * the AK.
 */
using UnityEngine;
using Xunit;

public class InterfaceTests
{
	[Fact]
	public void AClickOnThePauseButtonPausesWithoutAShot()
	{
		using (Launch game = new Launch().Start())
		{
			game.Play().Do("wait 1").Click("Pause").Do("wait 0.3");
			Assert.Equal(GameManagerScript.PAUSE_STATE, GameManagerScript.state);
			Assert.Equal(0, PlayerScript.shotsCount);
			Assert.True(game.Shows("Game paused"));
			game.Click("Resume").Do("wait 0.3");
			Assert.Equal(GameManagerScript.GAMEPROCESS_STATE, GameManagerScript.state);
		}
	}

	[Fact]
	public void TheFireButtonShootsAndGoesOnShootingWhenHeldOnlyWithAnAutomaticWeapon()
	{
		using (Launch game = new Launch())
		{
			game.Start().Play().Do("wait 1", "touch 430 270 1");
			Assert.Equal(1, PlayerScript.shotsCount);
			PlayerPrefs.SetInt("SELECTED_Beretta", 0);
			PlayerPrefs.SetInt("PURCHASED_AK", 1);
			PlayerPrefs.SetInt("SELECTED_AK", 1);
			// A new start keeps the preference file, so the changed weapon choice takes effect.
			game.Start().Play().Do("wait 1", "touch 430 270 1");
			Assert.InRange(PlayerScript.shotsCount, 7, 8);
		}
	}
}
