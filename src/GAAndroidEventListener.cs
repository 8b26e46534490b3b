/*
 * Subscribes to GAAndroidManager.onSomethingEvent while enabled, unsubscribes when disabled, and
 * logs each result string it receives.
 */
using UnityEngine;


public class GAAndroidEventListener : MonoBehaviour
{
		void OnEnable()
		{
				GAAndroidManager.onSomethingEvent += onSomethingEvent;
		}
		
		
		void OnDisable()
		{
				// Remove all the event handlers
				GAAndroidManager.onSomethingEvent -= onSomethingEvent;
		}

		private void onSomethingEvent( string result )
		{
				Debug.Log("onSomethingEvent: " + result);
		}
}
