/*
 * Forwards analytics calls from Unity to a Java plugin object on Android. The static constructor
 * fetches that object once through the Java class's static "instance" method and keeps it in
 * _plugin. Each method that reaches Java first checks the platform and returns without doing
 * anything off Android. The shorter overloads fill in empty strings or zero and delegate to their
 * full versions.
 */
using UnityEngine;

public sealed class GAAndroid : MonoBehaviour
{
	static private AndroidJavaClass    _pluginClass;
	static private AndroidJavaObject   _plugin;

	////////////////////////////////////////////////
	//
	// Constructor
	//
	////////////////////////////////////////////////

	static GAAndroid()
	{
		if (Application.platform != RuntimePlatform.Android)
			return;

		// The class handle is only needed to fetch the instance, so the using block releases it
		// once _plugin is set.
		using (_pluginClass = new AndroidJavaClass("com.elsavik.android.analytics.GAPlugin")) {
			_plugin = _pluginClass.CallStatic<AndroidJavaObject>("instance");
		}
	}

    ////////////////////////////////////////////////
    //
    // X. Etc
    //
    ////////////////////////////////////////////////

    static public void onStartSessionPlugin()
    {
        if (Application.platform != RuntimePlatform.Android)
            return;

        _plugin.Call("EasyTrackerOnStart");
    }
    
    /// <summary>
    /// Counterpart to onStartSessionPlugin, calling the plugin's stop method.
    /// </summary>
    static public void onEndSessionPlugin()
    {
        if (Application.platform != RuntimePlatform.Android)
            return;

        _plugin.Call("EasyTrackerOnStop");
    }

	////////////////////////////////////////////////
	//
	// 1. Config
	//
	////////////////////////////////////////////////

	static public void SetLogParam(bool debug, bool toast)
	{
		if (Application.platform != RuntimePlatform.Android)
			return;

		_plugin.Call("SetLogParam", debug, toast);
	}
	static public void StartMutualTracker(string id)
	{
		// A single id is sent with an empty second id.
		StartMutualTracker(id, string.Empty);
	}
	static public void StartMutualTracker(string id, string idAnother)
	{
		if (Application.platform != RuntimePlatform.Android)
			return;
		
		_plugin.Call("StartMutualTracker", id, idAnother);
	}

	////////////////////////////////////////////////
	//
	// 2. Track
	//
	////////////////////////////////////////////////

	static public void SendView(string page)
	{
		if (Application.platform != RuntimePlatform.Android)
			return;

		_plugin.Call("SendView", page);
	}
	static public void SendEvent(string Category, string Action, string Label)
	{
		// Value defaults to 0, so SendEvent("ui", "tap", "ok") sends ("ui", "tap", "ok", 0).
		SendEvent(Category, Action, Label, 0);
	}
	static public void SendEvent(string Category, string Action, string Label, long Value)
	{
		if (Application.platform != RuntimePlatform.Android)
			return;

		_plugin.Call("SendEvent", Category, Action, Label, Value);
	}
	static public void SendTiming(string Category, long Interval)
	{
		// Name and Label default to empty strings.
		SendTiming(Category, Interval, string.Empty, string.Empty);
	}
	static public void SendTiming(string Category, long Interval, string Name, string Label)
	{
		if (Application.platform != RuntimePlatform.Android)
			return;

		_plugin.Call("SendTiming", Category, Interval, Name, Label);
	}

	////////////////////////////////////////////////
	//
	// 3. Dispatch
	//
	////////////////////////////////////////////////

	static public void Dispatch()
	{
		if (Application.platform != RuntimePlatform.Android)
			return;

		// Takes no arguments and only asks the plugin to run its Dispatch method.
		_plugin.Call("Dispatch");
	}
}
