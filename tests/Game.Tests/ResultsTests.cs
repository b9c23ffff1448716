/*
 * Checks the end of a round: the results come a second after the third skipped target, with time
 * stopped and the score paid as money and saved. Accuracy and stars are drawn from the shot
 * counts, and the best score is kept as a record across rounds.
 */
using UnityEngine;
using Xunit;

public class ResultsTests
{
	// Plays until the third skipped target; the results follow one second later.
	static void PlayUntilTheThirdSkip(Launch game)
	{
		game.Play();
		// At most 1200 waits of 0.0333 seconds, about 40 seconds of play, before giving up.
		for (int i = 0; i < 1200 && GameManagerScript.Instance.skippedFruits < 3; i++) game.Do("wait 0.0333");
		Assert.True(GameManagerScript.Instance.skippedFruits >= 3);
	}

	[Fact]
	public void ThreeSkippedTargetsEndTheRoundWithTheResultsAndTheMoney()
	{
		using (Launch game = new Launch().Start())
		{
			PlayUntilTheThirdSkip(game);
			// The counts are set after the third skip and before the results appear, so the
			// results show these numbers: 7 hits of 10 shots is 70% accuracy.
			PlayerScript.shotsCount = 10;
			PlayerScript.hitCount = 7;
			GameManagerScript.Score = 12;
			game.Do("wait 0.9");
			Assert.Equal(GameManagerScript.GAMEPROCESS_STATE, GameManagerScript.state);
			game.Do("wait 0.2");
			Assert.Equal(GameManagerScript.WIN_STATE, GameManagerScript.state);
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(12, ShopManagerScript.Instance.money);
			Assert.Equal(12, PlayerPrefs.GetInt("MONEY"));
			Assert.Contains("[sound] gameover", game.Printed);
			game.Do("wait 2.5");
			Assert.True(game.Shows("Game over") && game.Shows("10") && game.Shows("7") && game.Shows("+$12"));
			Assert.True(game.Shows("Your accuracy of fire 70%"));
			// At 70% accuracy two stars are white and the third is drawn grey.
			Color[] stars = GUI.drawn.FindAll(d => d.text == "star").ConvertAll(d => d.color).ToArray();
			Assert.Equal(new[] { Color.white, Color.white, new Color(0.3f, 0.3f, 0.3f) }, stars);
			game.Click("fb");
			Assert.Contains("[url] http://share.game.example/fbshare.html?score=12&acc=70", game.Printed);
			game.Click("restart").Do("wait 0.1");
			Assert.Equal(GameManagerScript.GAMEPROCESS_STATE, GameManagerScript.state);
			Assert.True(game.Shows("Be ready!"));
		}
	}

	[Fact]
	public void MenuOnTheResultsLoadsTheMenu()
	{
		using (Launch game = new Launch().Start())
		{
			PlayUntilTheThirdSkip(game);
			game.Do("wait 1.2").Click("Menu").Do("wait 0.1");
			Assert.Equal(Scenes.MENU, Application.loadedLevelName);
			Assert.True(game.Shows("Play"));
		}
	}

	[Fact]
	public void TheRecordIsSavedShownInTheNextRoundAndBeatingItIsAnnounced()
	{
		using (Launch game = new Launch().Start())
		{
			game.Play().Do("wait 2.5");
			EnemyScript target = game.LoneTarget();
			game.AimAt(target.transform.position).Do("click 240 160", "wait 0.1");
			int record = GameManagerScript.Score;
			Assert.Equal(record, PlayerPrefs.GetInt("LastRecord"));
			game.Do("key Escape", "wait 0.5").Click("Main menu").Do("wait 0.1").Play().Do("wait 3.5");
			Assert.True(game.Shows("Last Record: " + record));
			Assert.False(game.Shows("New Record!"));
			// Shoots lone targets until the score passes the saved record, one at a time so that
			// each shot hits just one target.
			while (GameManagerScript.Score <= record)
			{
				game.Do("wait 0.5");
				game.AimAt(game.LoneTarget().transform.position).Do("click 240 160");
			}
			game.Do("wait 0.1");
			Assert.True(game.Shows("New Record!"));
		}
	}
}
