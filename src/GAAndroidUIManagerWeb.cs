/*
 * Builds a test screen whose buttons call Google.analytics page-view and event logging, laid out
 * in two columns. A bottom row loads other test scenes. The hardware Menu, Escape and Home keys
 * quit the application.
 */
using UnityEngine;

public class GAAndroidUIManagerWeb : MonoBehaviour
{		
    static AndroidJavaObject _plugin;
		
		void Update()
		{
				// GetKey holds for as long as the key is down, so the first frame with any of
				// these keys quits.
				if (Input.GetKey(KeyCode.Menu))
				{
						pressHardwareKey();
				}
				
				if (Input.GetKey(KeyCode.Escape))
				{
						pressHardwareKey();
				}
				
				if (Input.GetKey(KeyCode.Home))
				{
						pressHardwareKey();
				}
		}
		
		void pressHardwareKey()
		{
				Application.Quit();
		}
		
		void OnGUI()
		{
				float y = 5;
				float x = 5;
				
				// Same sizing as the other test screen: a 900x800 screen gives 300x100 buttons
				// through integer division, and smaller screens use 150x20.
				float buttonWidth = (Screen.width >= 450) ? Screen.width/3 : 150;
				float buttonHeight = (Screen.height >= 300) ? Screen.height/8 : 20;
				
				float yInc = buttonHeight+5;
				
				// Pre-subtracting yInc lets each y+=yInc place the first button exactly at y=5.
				y-=yInc;
				
				if (GUI.Button(new Rect(x, y+=yInc, buttonWidth, buttonHeight), "PageView"))
				{
						Google.analytics.logPageView("page1");
				}
				
				if (GUI.Button(new Rect(x, y+=yInc, buttonWidth, buttonHeight), "PageView with Title"))
				{
						Google.analytics.logPageView("threeThree", "Im the page title");
				}
				
				
				// Event buttons go in a right-hand column 5 pixels from the edge, starting again
				// at the top.
				x = Screen.width-buttonWidth-5;
				
				y = 5;
				y-=yInc;
				
				if (GUI.Button(new Rect(x, y+=yInc, buttonWidth, buttonHeight), "logEvent 3"))
				{
						Google.analytics.logEvent("page3", "action1", "label2");
				}
				
				if (GUI.Button(new Rect(x, y+=yInc, buttonWidth, buttonHeight), "logEvent 4"))
				{
						Google.analytics.logEvent("page2", "category1", "action2", "label3");
				}
				
				if (GUI.Button(new Rect(x, y+=yInc, buttonWidth, buttonHeight), "logEvent with value"))
				{
						// This is the only call here that passes a numeric value as a fifth
						// argument.
						Google.analytics.logEvent("page3", "category2", "action3", "label", 669);
				}
				
				
				x = 5;
				// Computed before the height grows by 5, so the enlarged buttons still end 5
				// pixels above the bottom edge.
				y = Screen.height-buttonHeight-10;
				buttonWidth-=10;
				buttonHeight+=5;
				
#region Switch Scenes
				
				if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), "FlurryAndroid Scene"))
				{
						Application.LoadLevel("FlurryAndroidTestScene");
				}
				
				x = Screen.width/2-(buttonWidth/2);			
				if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), "GAAndroid Scene"))
				{
						Application.LoadLevel("GAAndroidTestScene");
				}
				
				x = Screen.width-buttonWidth-5;			
				if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), "GAWeb Scene"))
				{
						Application.LoadLevel("GAWebTestScene");
				}
#endregion
		}
}
