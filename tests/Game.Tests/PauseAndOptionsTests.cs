/*
 * Checks pausing and the options window: Escape pauses with time stopped, and a second Escape
 * resumes only after a short fade. Options opened from the pause window return to it, and the
 * sound, music and sensitivity choices take effect and survive a new start.
 */
using UnityEngine;
using Xunit;

public class PauseAndOptionsTests
{
	[Fact]
	public void EscapePausesAndEscapeAgainResumesAfterTheFade()
	{
		using (Launch game = new Launch().Start())
		{
			game.Play().Do("wait 1", "key Escape", "wait 0.1");
			Assert.Equal(GameManagerScript.PAUSE_STATE, GameManagerScript.state);
			Assert.Equal(0f, Time.timeScale);
			Assert.True(game.Shows("Game paused"));
			// Right after the second Escape the state is still paused; it turns to play within the
			// next 0.3 seconds.
			game.Do("key Escape");
			Assert.Equal(GameManagerScript.PAUSE_STATE, GameManagerScript.state);
			game.Do("wait 0.3");
			Assert.Equal(GameManagerScript.GAMEPROCESS_STATE, GameManagerScript.state);
			Assert.Equal(1f, Time.timeScale);
		}
	}

	[Fact]
	public void ThePauseWindowsOptionsReturnToItAndTheSensitivityTurnsTheAim()
	{
		using (Launch game = new Launch().Start())
		{
			game.Play().Do("wait 1", "key Escape", "wait 0.3").Click("Options").Do("wait 0.3");
			Assert.True(game.Shows("Options"));
			Assert.Equal(GameManagerScript.SETTINGS_STATE, GameManagerScript.state);
			game.Do("click 335 110").Click("ok").Do("wait 0.3");
			Assert.Equal(50, OptionsManagerScript.Instance.Sensitivity);
			Assert.Equal(GameManagerScript.PAUSE_STATE, GameManagerScript.state);
			Assert.True(game.Shows("Game paused"));
			game.Click("Resume").Do("wait 0.3", "look 1 0");
			// By Launch.AimAt's rule of 15 times PlayerScript.aimSensitivity degrees per look
			// unit, 24 degrees for one unit is an aim sensitivity of 1.6 at the setting of 50.
			Assert.Equal(24, Launch.Angle(game.Player.localEulerAngles.y), 2);
		}
	}

	[Fact]
	public void SoundAndMusicOffSilenceTheGameAndTheChoicesAreKept()
	{
		using (Launch game = new Launch().Start())
		{
			game.Click("Options").Do("wait 0.3", "click 315 135", "click 315 170", "click 335 110").Click("ok").Do("wait 0.3");
			Assert.EndsWith("[sound] click\n[music] paused\n", game.Printed.Replace("\r", ""));
			game.Play().Do("wait 1", "click 240 160");
			Assert.Equal(1, PlayerScript.shotsCount);
			Assert.DoesNotContain("[sound] pistol", game.Printed);
			game.Start();
			Assert.False(OptionsManagerScript.Instance.SoundOn);
			Assert.False(OptionsManagerScript.Instance.MusicOn);
			Assert.Equal(50, OptionsManagerScript.Instance.Sensitivity);
			Assert.DoesNotContain("[music]", game.Printed);
		}
	}
}
