/*
 * Checks the main menu: Play stops the menu music and loads the level, and Escape first closes the
 * options window and only then quits. A return from the level does not count as another launch.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PlayStopsTheMenuMusicAndLoadsTheLevel()
	{
		using (Launch game = new Launch().Start())
		{
			Assert.True(game.Shows("Shop") && game.Shows("Options"));
			Assert.Contains("[music] menu plays", game.Printed);
			game.Play().Do("wait 0.1");
			Assert.Equal(Scenes.LEVEL, Application.loadedLevelName);
			Assert.Contains("[music] paused", game.Printed);
			Assert.True(game.Shows("Do not skip fruits!"));
		}
	}

	[Fact]
	public void EscapeClosesAnOpenWindowAndQuitsOnlyFromTheDefaultState()
	{
		using (Launch game = new Launch().Start())
		{
			game.Click("Options").Do("wait 0.1");
			Assert.Equal(MenuManagerScript.STATE_MENU_OPTIONS, MenuManagerScript.Instance.GetState());
			// The first Escape only closes the options window, leaving the game running with the
			// Play button shown.
			game.Do("key Escape", "wait 0.5");
			Assert.False(Engine.quit);
			Assert.False(OptionsManagerScript.Instance.isOpen);
			Assert.True(game.Shows("Play"));
			game.Do("key Escape");
			Assert.True(Engine.quit);
			Assert.Contains("[quit]", game.Printed);
		}
	}

	[Fact]
	public void AReturnToTheMenuIsNotAnotherLaunch()
	{
		using (Launch game = new Launch().Start())
		{
			Assert.Equal(1, PlayerPrefs.GetInt("TimesOpened"));
			game.Play().Do("wait 0.5", "key Escape", "wait 0.5").Click("Main menu").Do("wait 0.1");
			Assert.Equal(Scenes.MENU, Application.loadedLevelName);
			Assert.False(ClosingGUIPlane.Instance.isOpened());
			Assert.Equal(1, PlayerPrefs.GetInt("TimesOpened"));
			// Only a fresh Start counts as a launch, so the count moves from 1 to 2 here.
			game.Start();
			Assert.Equal(2, PlayerPrefs.GetInt("TimesOpened"));
		}
	}
}
