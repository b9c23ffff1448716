/*
 * Shows one text message near the top of the screen for three seconds. ShowMessage restarts the
 * message, and GUIShowMessages must run in each OnGUI to draw it and advance its fade.
 */
using UnityEngine;

public class GUIMessageShowerScript : MonoBehaviour 
{
	bool isMessageIsShowing = false;
	string ShowingMessage;
	Color color;
	float ShowStartTime;
	float ShowDeltaTime = 3f;
	float Transparency;
	bool TransparencyFlag;
	float w;
	float h;

	public void ShowMessage(string _ShowingMessage)
	{
		w = 200f;
		h = 20f;
		ShowingMessage = _ShowingMessage;
		isMessageIsShowing = true;
		color = Color.white;
		ShowStartTime = Time.time;
		TransparencyFlag = false;// false - до полного появления, true - до полного исчезания
		Transparency = 0f;
	}
	
	public void GUIShowMessages()
	{
		if(isMessageIsShowing)
		{
			if (TransparencyFlag == false)
			{
				// Alpha rises by deltaTime/1.5 each frame and reaches about 1 at 1.5 s. It then
				// falls at the same rate until the 3 s mark ends the message.
				Transparency = Transparency+ Time.deltaTime/(ShowDeltaTime/2.0f);
			}
			else 
			{
				Transparency = Transparency- Time.deltaTime/(ShowDeltaTime/2.0f);
			}
			GUI.color = new Color(1,1,1,Transparency);
			GUI.Box(new Rect((Utils.ScreenWidth - w)/2,30,200,75), ShowingMessage, GUIFactoryScript.Instance.standartText);
			
			if (ShowStartTime+ShowDeltaTime < Time.time)
			{
				isMessageIsShowing = false;
			}
			if (Time.time > ShowStartTime+ShowDeltaTime/2.0f)
			{
				TransparencyFlag = true;
			}
		}	
	}
}
