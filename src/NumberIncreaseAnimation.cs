using UnityEngine;

/// <summary>
/// Counts up from 0 on real time, so it still runs while the results screen stops the game time.
/// </summary>
public class NumberIncreaseAnimation
{
	int number;
	float startTime;
	float animationTime;

	public void SetNumber(int _number, float _animationTime)
	{
		number = _number;
		animationTime = _animationTime;
		startTime = Time.realtimeSinceStartup;
	}

	public int getNumberInt()
	{
		return (int)(number * Mathf.Clamp01((Time.realtimeSinceStartup - startTime) / animationTime));
	}
}
