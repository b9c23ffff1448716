/*
 * Fades OnGUI drawing in or out over 0.2 seconds of real time, so the fade keeps running while
 * Time.timeScale is 0. Appear or Disappear starts it. AnimateAlpha must then be called at the
 * start of each OnGUI to set GUI.color. When the time is up it stops and runs the stored callback.
 */
using UnityEngine;
// so it was better be to implement as animation curve...
public class GUIAlphaAnimator
{
	const int APPEARING_STATE = 1;
	const int DISAPPEARING_STATE = 2;
	bool isActive = false;
	int state;
	float alpha;
	VoidDelegate disappearDelegate;
	VoidDelegate appearDelegate;
	
	float startAnimationTime;
	float animationTime = 0.2f;
	
	public void AnimateAlpha()
	{
		if(isActive)
		{
			switch(state)
			{
			case APPEARING_STATE:
				if (Time.realtimeSinceStartup > startAnimationTime + animationTime)
				{
					alpha = 1.0f;
					isActive = false;
					
					if(appearDelegate != null)
						appearDelegate();
				}
				// Alpha is the elapsed share of animationTime. For example, 0.1 s into a 0.2 s
				// fade-in gives 1 - 0.1/0.2 = 0.5. Fading out uses the remaining share instead.
				alpha = 1.0f - 1.0f * (startAnimationTime + animationTime - Time.realtimeSinceStartup)/animationTime;
				break;
			case DISAPPEARING_STATE:
				if (Time.realtimeSinceStartup > startAnimationTime + animationTime)
				{
					alpha = 0.0f;
					isActive = false;
					
					disappearDelegate();
				}
				alpha = 1.0f * (startAnimationTime + animationTime - Time.realtimeSinceStartup)/animationTime;
				break;
			}
			GUI.color = new Color(1, 1, 1, alpha);
		}
	}
	
	public void Appear()
	{
		startAnimationTime = Time.realtimeSinceStartup;
		alpha = 0;
		state  = APPEARING_STATE;
		isActive = true;
		
		appearDelegate = null;
	}
	
	public void Appear(VoidDelegate _appearDelegate)
	{
		startAnimationTime = Time.realtimeSinceStartup;
		alpha = 0;
		state  = APPEARING_STATE;
		isActive = true;
		
		appearDelegate = _appearDelegate;
	}
	
	public void Disappear(VoidDelegate _disappearDelegate)
	{
		startAnimationTime = Time.realtimeSinceStartup;
		disappearDelegate = _disappearDelegate;
		alpha = 1.0f;
		state  = DISAPPEARING_STATE;
		isActive = true;
	}
}
