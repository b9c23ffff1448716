/*
 * Plays rounds of the game through Launch's scripted commands (waits, looks, clicks, touches,
 * holds) and checks the results in the scene, in PlayerScript's and GameManagerScript's static
 * counters, and in the printed sound log. Each test starts its own Launch inside a using block, so
 * the game is disposed when the test ends.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests
{
	[Fact]
	public void TargetsSpawnFromBothStreamsAndCrossTheView()
	{
		using (Launch game = new Launch().Start())
		{
			// After 1.7 seconds of play, exactly two targets are expected, one from each spawning
			// stream.
			game.Play().Do("wait 1.7");
			EnemyScript[] targets = game.Targets;
			Assert.Equal(2, targets.Length);
			// The starting x positions are kept so the direction of travel can be checked two
			// seconds later.
			float[] startX = targets.Select(t => t.transform.position.x).ToArray();
			game.Do("wait 2");
			Camera camera = Camera.main;
			for (int i = 0; i < 2; i++)
			{
				// Each target must have moved along x the way its velocity's sign points; for
				// example, a negative velocity needs a smaller x than at the start.
				Assert.Equal(System.Math.Sign(targets[i].velocity), System.Math.Sign(targets[i].transform.position.x - startX[i]));
				// After moving, the target must still project inside the screen's width and
				// height.
				Vector3 onScreen = camera.WorldToScreenPoint(targets[i].transform.position);
				Assert.InRange(onScreen.x, 0, Screen.width);
				Assert.InRange(onScreen.y, 0, Screen.height);
			}
		}
	}

	[Fact]
	public void TheViewTurnsWithTheMouseAndATouchDragWithinItsLimits()
	{
		using (Launch game = new Launch().Start())
		{
			game.Play().Do("wait 0.5", "look 1 0");
			// A one-unit look turns the yaw to 16.5 degrees; the expected values include
			// negatives, so the Euler angles go through Launch.Angle before comparison.
			Assert.Equal(16.5, Launch.Angle(game.Player.localEulerAngles.y), 2);
			// A much larger look stops at the limits, yaw 85 and pitch -55, instead of turning
			// further.
			game.Do("look 10 10");
			Assert.Equal(85, Launch.Angle(game.Player.localEulerAngles.y), 2);
			Assert.Equal(-55, Launch.Angle(game.Player.localEulerAngles.x), 2);
			// A touch drag in the opposite direction carries both axes to their other limits, yaw
			// -85 and pitch 55.
			game.Do("touch 240 160 1 -50 -50");
			Assert.Equal(-85, Launch.Angle(game.Player.localEulerAngles.y), 2);
			Assert.Equal(55, Launch.Angle(game.Player.localEulerAngles.x), 2);
		}
	}

	[Fact]
	public void AnAimedShotCountsAShotAndAHitAndScoresTheTarget()
	{
		using (Launch game = new Launch().Start())
		{
			game.Play().Do("wait 2.5");
			EnemyScript target = game.LoneTarget();
			// Only the first kind of fruit plays the hit sound.
			target.type = EnemyManagerScript.enemiesTypes.first;
			// The cost is read before the shot so the score can be compared with it afterwards.
			int cost = target.scoreCost;
			game.AimAt(target.transform.position).Do("click 240 160");
			Assert.Equal(1, PlayerScript.shotsCount);
			Assert.Equal(1, PlayerScript.hitCount);
			Assert.Equal(cost, GameManagerScript.Score);
			// A hidden renderer is how the test sees that the target was hit.
			Assert.False(target.renderer.enabled);
			Assert.Contains("[sound] pistol", game.Printed);
			Assert.Contains("[sound] fruit_hit_1", game.Printed);
		}
	}

	[Fact]
	public void AShotsDecalStaysWithinTheWallItMarks()
	{
		using (Launch game = new Launch().Start())
		{
			// The two shots are 0.5 seconds apart, which the last test shows is enough for both to
			// fire, so each should leave a decal.
			game.Play().Do("wait 1", "click 240 160", "wait 0.5", "click 240 160");
			Bounds wall = GameObject.Find("Wall").collider.bounds;
			// Only decals whose x lies within the wall's half-width of its centre count as marks
			// on the wall.
			DecalScript[] shown = Object.FindObjectsOfType(typeof(DecalScript)).Cast<DecalScript>()
				.Where(d => System.Math.Abs(d.transform.position.x - wall.center.x) < wall.extents.x).ToArray();
			Assert.Equal(2, shown.Length);
			foreach (DecalScript decal in shown)
				foreach (Vector3 vertex in decal.GetComponent<MeshFilter>().mesh.vertices)
					Assert.InRange(decal.transform.TransformPoint(vertex).z, wall.min.z, wall.max.z + 0.001f);
		}
	}

	[Fact]
	public void TwoTargetsInOneShotScoreDouble()
	{
		using (Launch game = new Launch().Start())
		{
			game.Play().Do("wait 2");
			EnemyScript[] targets = game.Targets;
			// Both targets share x and y and differ only in depth, so one shot at 240 160 passes
			// through both.
			targets[0].transform.position = new Vector3(-1.25f, 5.5f, 20.4f);
			targets[1].transform.position = new Vector3(-1.25f, 5.5f, 18f);
			int costs = targets[0].scoreCost + targets[1].scoreCost;
			game.Do("click 240 160");
			// The combo doubles the summed costs; for example, costs of 10 and 20 should give a
			// score of 60.
			Assert.Equal(2 * costs, GameManagerScript.Score);
			Assert.Contains(Object.FindObjectsOfType(typeof(TextMesh)), t => ((TextMesh)t).text == "Combo! 2x");
			Assert.Contains("[sound] combo", game.Printed);
		}
	}

	[Fact]
	public void AShotWithinTheWeaponsShotDelayIsRefused()
	{
		using (Launch game = new Launch().Start())
		{
			// A second shot 0.4 seconds after the first is refused.
			game.Play().Do("wait 1", "click 240 160", "wait 0.4", "click 240 160");
			Assert.Equal(1, PlayerScript.shotsCount);
			// Another 0.1 seconds later, 0.5 in all, the shot is accepted, so the delay lies
			// between 0.4 and 0.5 seconds.
			game.Do("wait 0.1", "click 240 160");
			Assert.Equal(2, PlayerScript.shotsCount);
		}
	}
}
