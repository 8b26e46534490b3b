/*
 * Drives a test screen for the GAAndroid calls using immediate-mode GUI that is rebuilt every
 * frame in OnGUI. Buttons in a left column start trackers, and buttons in a right column send
 * views, events and timings or dispatch. A bottom row loads other test scenes. Start turns on
 * logging through SetLogParam, and OnApplicationQuit makes a final Dispatch.
 */
using UnityEngine;


public class GAAndroidUIManager : MonoBehaviour
{
		void Update()
		{
				// Input.GetKey is true on every frame while the key is held, so any of these three
				// keys quits on the first frame it is seen.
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
		
		
		/// <summary>
		/// Logging settings are applied once, before any button can start a tracker or send data.
		/// </summary>
		void Start()
		{
				GAAndroid.SetLogParam(true, true);	
		}

		void tracer(string msg) {
			Debug.Log(msg);
		}
		
		
		void OnApplicationFocus(bool focus) {
			tracer("OnApplicationFocus " + focus);
		}

		
		void OnApplicationPause(bool pause) {
			tracer("OnApplicationPause " + pause);
		}
		
		/// <summary>
		/// Calls Dispatch once more on exit, the same call the Dispatch button makes, so nothing
		/// relies on the user pressing it first.
		/// </summary>
		void OnApplicationQuit()
		{
				GAAndroid.Dispatch();
		}
		

		
		void OnGUI()
		{
				float y = 5;
				float x = 5;
				
				// Integer division on Screen.width and Screen.height: a 900x800 screen gives
				// 300x100 buttons, while a 400-wide screen falls back to 150.
				float buttonWidth = (Screen.width >= 450) ? Screen.width/3 : 150;
				float buttonHeight = (Screen.height >= 300) ? Screen.height/8 : 20;
				
				float yInc = buttonHeight+5;
				
				// Starts one step above the top so the pre-increment in each Rect puts the first
				// button at y=5; with height 100, yInc is 105 and the next button lands at 110.
				y-=yInc;
				if (GUI.Button(new Rect(x, y+=yInc, buttonWidth, buttonHeight), "StartMutual 3"))
				{
					GAAndroid.StartMutualTracker("UA-00000000-3");
				}
				
				if (GUI.Button(new Rect(x, y+=yInc, buttonWidth, buttonHeight), "StartMutual 4"))
				{
					GAAndroid.StartMutualTracker("UA-00000000-4");
				}
				
				if (GUI.Button(new Rect(x, y+=yInc, buttonWidth, buttonHeight), "StartMutual 5"))
				{
					GAAndroid.StartMutualTracker("UA-00000000-5");
				}
				
				if (GUI.Button(new Rect(x, y+=yInc, buttonWidth, buttonHeight), "StartMutual"))
				{
					// The enum name picks the tracker pair: the four listed languages pair tracker
					// 3 with 4, and every other language pairs 3 with 5.
					switch (Application.systemLanguage.ToString())
					{
						case "Russian":
						case "Ukrainian":
						case "Belarusian":
						case "Bulgarian":
						{
							GAAndroid.StartMutualTracker("UA-00000000-3","UA-00000000-4");
							break;
						}
						default:
						{
							GAAndroid.StartMutualTracker("UA-00000000-3", "UA-00000000-5");
							
							break;
						}
					}
				}
				
				
				// Right-hand column, aligned 5 pixels from the right edge and restarted at the top
				// with the same pre-increment trick.
				x = Screen.width-buttonWidth-5;
				
				y = 5;
				y-=yInc;
				
				if (GUI.Button(new Rect(x, y+=yInc, buttonWidth, buttonHeight), "SendView"))
				{
						GAAndroid.SendView("Menu");
				}
				
				
				if (GUI.Button(new Rect(x, y+=yInc, buttonWidth, buttonHeight), "SendEvent"))
				{
						GAAndroid.SendEvent("hardware", "press_button", "back_button");
				}

				if (GUI.Button(new Rect(x, y+=yInc, buttonWidth, buttonHeight), "SendEvent Value"))
				{
						// The int overload of Random.Range excludes its upper bound, so the value
						// is 1 to 19.
						GAAndroid.SendEvent("play_page", "Label", "next_level", Random.Range(1,20));
				}
				
				
				// sendTiming(String name, long time)
				if (GUI.Button(new Rect(x, y+=yInc, buttonWidth, buttonHeight), "SendTiming"))
				{
						// Sends a random duration from 1 to 999999, since the upper bound is
						// exclusive.
						GAAndroid.SendTiming("Menu_duration", Random.Range(1, 1000000));
				}
				
				// sendTiming(String name, long time, String label)
				if (GUI.Button(new Rect(x, y+=yInc, buttonWidth, buttonHeight), "SendTiming Name + Label"))
				{
						GAAndroid.SendTiming("Level_duration", Random.Range(1, 1000000), "Level", Random.Range(1,20).ToString());
				}
				
				
				if (GUI.Button(new Rect(x, y+=yInc, buttonWidth, buttonHeight), "Dispatch"))
				{
						GAAndroid.Dispatch();
				}
				
				
				x = 5;
				// y uses the button height before it grows by 5: with height 100, y is
				// Screen.height-110 and the 105-high button ends 5 pixels above the bottom.
				y = Screen.height-buttonHeight-10;
				buttonWidth-=10;
				buttonHeight+=5;
				
#region Switch Scenes
				
				if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), "FlurryAndroid Scene"))
				{
						Application.LoadLevel("FlurryAndroidTestScene");
				}
				
				// Centres the middle scene button using the already narrowed width.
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
